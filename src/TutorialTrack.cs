/*
 * Shows a single-step tutorial on the track screen one second after Awake unless Var.ruleTrack is
 * negative. A click while the counter is 0 saves -1 to PlayerPrefs and destroys the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTrack : MonoBehaviour {


    void Awake()
    {
        if (Var.ruleTrack < 0)
        {
            Destroy(gameObject);
        } else
        {
            Invoke("StartTutorial", 1);    
        }
    }

    public void StartTutorial()
    {
        // Unlike the other tutorials, no Animator is enabled here.
        this.transform.localScale = new Vector3(1, 1, 1);
        transform.Find ("text").GetComponent<Text> ().text = Localizator.GetTextValue ("rule2_0");
    }

    void OnMouseUp()
    {
        switch (Var.ruleTrack)
        {
            case 0:
                Var.ruleTrack = -1;
                PlayerPrefs.SetInt("ruleTrack", -1);
                Destroy(gameObject);
                break;
         
        }
    }
}
