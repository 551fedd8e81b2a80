/*
 * Shows a five-step tutorial on the result screen, started four seconds after Awake unless
 * Var.ruleResult is negative. Each onClick call sets the next text and animator trigger. The fifth
 * call saves -1 to PlayerPrefs and destroys the object. Intermediate steps live only in the static
 * counter, so restarting the app begins again from step 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialResult : MonoBehaviour {

    void Awake()
    {
        if (Var.ruleResult < 0) {
            Destroy(gameObject);
        } else
        {
            // StartTutorial runs by name after four seconds and only then sets the overlay's scale
            // to 1.
            Invoke("StartTutorial", 4);    
        }
    }


    public void StartTutorial()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
        transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule4_0");
        this.GetComponent<Animator>().enabled = true;
    }


    /// <summary>
    /// This is not a Unity message, so it runs only when a UI event is wired to it.
    /// </summary>
    public void onClick()
    {
        switch (Var.ruleResult)
        {
            case 0:
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule4_1");
                this.GetComponent<Animator>().SetTrigger("step1");
                Var.ruleResult++;
                break;
            case 1:
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule4_2");
                this.GetComponent<Animator>().SetTrigger("step2");
                Var.ruleResult++;
                break;
            case 2:
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule4_3");
                this.GetComponent<Animator>().SetTrigger("step3");
                Var.ruleResult++;
                break;

            case 3:
                transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule4_4");
                this.GetComponent<Animator>().SetTrigger("step4");
                Var.ruleResult++;
                break;

            case 4:
                // Setting both the static counter and PlayerPrefs keeps the current session
                // consistent without reloading Var.
                Var.ruleResult = -1;
                PlayerPrefs.SetInt("ruleResult", -1);
                Destroy(gameObject);
                break;
        }
    }
}
