/*
 * Steps the player through a five-step game tutorial, with progress in Var.ruleGame: values 0 to 4
 * are steps and a negative value means done. Steps 0 and 2 hide the overlay at scale 0 and trigger
 * GameUI's play and record actions. Steps 1 and 3 reshow it with new text and an animator trigger.
 * The last step saves -1 and calls GameUI's save action.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialGame : MonoBehaviour {
    public GameObject TutorSing;

    void Awake()
    {
        if (Var.ruleGame < 0) {
            Destroy(gameObject);
        }
    }

    public void StartTutorial()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
        transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule3_1");
        this.GetComponent<Animator>().enabled = true;
    }

    public void OnMouseUp()
    {
        switch (Var.ruleGame)
        {
            case 0:
                // Scheduled before the counter moves to 1, so the delayed call runs case 1 and
                // shows the next hint without a click.
                Invoke("OnMouseUp", 2);
                this.transform.localScale = new Vector3(0, 0, 0);
                Var.ruleGame++;
                FindObjectOfType<GameUI>().BtnPlay();     
                break;
            case 1:
                this.transform.localScale = new Vector3(1, 1, 1);
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule3_3");
                this.GetComponent<Animator>().SetTrigger("step2");
                Var.ruleGame++;
                break;
            case 2:
                this.transform.localScale = new Vector3(0, 0, 0);
                Var.ruleGame++;
                FindObjectOfType<GameUI>().BtnRec();
                break;
            case 3:
                this.transform.localScale = new Vector3(1, 1, 1);
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule3_6");
                this.GetComponent<Animator>().SetTrigger("step4");
                Var.ruleGame++;
                break;
            case 4:
                // Only this step persists progress. Quitting earlier restarts the tutorial at step
                // 0, because Var reloads ruleGame from PlayerPrefs with a default of 0.
                Var.ruleGame = -1;
                PlayerPrefs.SetInt("ruleGame", -1);
                FindObjectOfType<GameUI>().BtnSave();
                Destroy(gameObject);
                break;

        }
        
    }
}
