/*
 * Lets the player pick a microphone, with Var.currentMic indexing resMic. Check clamps that index
 * to the array, hides Prev or Next at either end, and shows the lock and dims the image for
 * entries marked 1 in Var.closeMic. Check also builds the bonus label. Next and Prev only change
 * the index and trigger the Mic animator; the sprite and checks refresh only when SetMic runs.
 * onClickMic offers a video ad for a locked entry only when the one before it is open, and Ok
 * saves the choice to PlayerPrefs and returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MicUI : MonoBehaviour
{
    public Sprite[] resMic;
    public GameObject Mic;
    public GameObject Next;
    public GameObject Prev;
    public GameObject Ok;
    public Animator Kul;
    public Animator Message;
    public GameObject DialAds;
    public GameObject lockMic;
    public Text TextBonus;
    /// <summary>
    /// Indexed by Var.currentMic, so it needs at least as many entries as resMic; entry 0 is empty
    /// and gets no "points" suffix.
    /// </summary>
    private string[] resTextBonus = { string.Empty, "+10% ", "+15% ", "+20% ", "+25% " };
    void Start()
    {
        SetMic();
    }
    public void SetMic()
    {
        Mic.GetComponent<Image>().sprite = resMic[Var.currentMic];
        Check();
    }
    public void onClickNext()
    {
        SoundBar.Instance.PlayClick();
        Var.currentMic++;
        Mic.GetComponent<Animator>().SetTrigger("show");
    }
    public void onClickPrev()
    {
        SoundBar.Instance.PlayClick();
        Var.currentMic--;
        Mic.GetComponent<Animator>().SetTrigger("show");
    }
    public void onClickOk()
    {
        SoundBar.Instance.PlayClick();
        AnalHelper.SendContentEvent("MIC", Var.currentMic);
        PlayerPrefs.SetInt("currentMic", Var.currentMic);
        Kul.SetBool("show", true);
        Invoke("onOk", 1.5f);
    }
    void onOk()
    {
        ADS.Instance.Show("Menu");
    }
    void Check()
    {
        if (Var.currentMic < 0) Var.currentMic = 0;
        if (Var.currentMic >= resMic.Length) Var.currentMic = resMic.Length - 1;
        if (Var.currentMic == 0) Prev.SetActive(false);
        else Prev.SetActive(true);
        if (Var.currentMic == resMic.Length - 1) Next.SetActive(false);
        else Next.SetActive(true);
        if (Var.closeMic[Var.currentMic] == 1)
        {
            Ok.SetActive(false);
            lockMic.SetActive(true);
            Mic.GetComponent<CanvasGroup>().alpha = 0.6f;
        }
        else
        {
            OpenMic();
        }
        string text = resTextBonus[Var.currentMic];
        // Example: index 2 gives "+15% " followed by the localized "points" text, while index 0
        // leaves the label empty.
        if (Var.currentMic != 0) text += Localizator.GetTextValue("points");
        TextBonus.text = text;
    }
    public void onClickMic()
    {
        SoundBar.Instance.PlayClick();
        ADS.countADS++;
        // Entry 0 never goes through this unlock path.
        if (Var.currentMic != 0)
        {
            // Unlocking is sequential: with currentMic 3, entry 2 must already be open, otherwise
            // only the snackbar message is shown.
            if (Var.closeMic[Var.currentMic - 1] == 1)
            {
                FindObjectOfType<Snackbox>().ShowMessage(Localizator.GetTextValue("msg_mic"));
            }
            else
            {
                if (Var.closeMic[Var.currentMic] == 1)
                {
                    Var.mModeDial = "mic";
                    ADS.Instance.ShowVideoAds();
                }
            }
        }
    }
    public void OpenMic(){
		Ok.SetActive(true);
        lockMic.SetActive(false);
        Mic.GetComponent<CanvasGroup>().alpha = 1f;
	}
    public void onClickBtnBack()
    {
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        Invoke("onBtnBack", 1.5f);
    }
    void onBtnBack()
    {
        ADS.Instance.ShowBack("Menu");
    }
    void LateUpdate()
    {
        if (Input.GetButtonDown("Cancel")) onClickBtnBack();
    }
}
