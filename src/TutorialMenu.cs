/*
 * Shows a four-step menu tutorial one second after Awake unless Var.ruleMenu is negative, which
 * marks it finished. Each click on the object swaps the text and fires the next animator trigger.
 * The fourth click stores -1 in PlayerPrefs and calls MenuUI's onClickGo.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMenu : MonoBehaviour {


    void Awake()
    {
        if (Var.ruleMenu < 0)
        {
            Destroy(gameObject);
        } else
        {
            // Invoke looks up StartTutorial by name after one second.
            Invoke("StartTutorial", 1);    
        }
    }

    public void StartTutorial()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
        transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule1_0");
        this.GetComponent<Animator>().enabled = true;
    }

    void OnMouseUp()
    {
        // Values outside 0–3 match no case, so clicks then do nothing.
        switch (Var.ruleMenu)
        {
            case 0:
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule1_2");
                this.GetComponent<Animator>().SetTrigger("step2");
                Var.ruleMenu++;
                break;
            case 1:
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule1_3");
                this.GetComponent<Animator>().SetTrigger("step3");
                Var.ruleMenu++;
                break;
            case 2:
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule1_4");
                this.GetComponent<Animator>().SetTrigger("step4");
                Var.ruleMenu++;
                break;
            case 3:
                // Unlike the game and result tutorials, this step does not destroy the object.
                Var.ruleMenu = -1;
                PlayerPrefs.SetInt("ruleMenu", -1);
                FindObjectOfType<MenuUI>().onClickGo();
                break;
        }
    }
}
