/*
 * Handles the menu screen's buttons. Most buttons log an analytics event, play the shared click
 * sound and set Kul's "show" bool, then Invoke asks ADS for the next screen by name after 1.5
 * seconds. The mic button is unlocked in Awake when Var.closeBtnMic is 0. Otherwise, clicking it
 * sets Var.mModeDial to "btn_mic" and requests a video ad instead of navigating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GooglePlayGames;

public class MenuUI : MonoBehaviour
{
    public Animator Kul;
    public GameObject DialAds;
    public CanvasGroup BtnMic;
	public GameObject lockMic;
    void Awake()
    {
        // 0 means unlocked; any other value keeps lockMic and BtnMic's alpha as the scene set
        // them.
        if (Var.closeBtnMic == 0) OpenBtnMic();
    }
    public void onClickGo()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.MENU_SCREEN, AnalHelper.StandartButton.GO_ON_GAME_SCREEN);
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        // Invoke finds onGo by its name string, so renaming that method silently stops this
        // delayed call.
        Invoke("onGo", 1.5f);
    }
    void onGo()
    {
        FindObjectOfType<ADS>().Show("Track");
    }
    public void onClickBtnMic()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.MENU_SCREEN, "CONTENT_MIC");
        SoundBar.Instance.PlayClick();
		if(Var.closeBtnMic == 0){
			Kul.SetBool("show", true);
        	Invoke("onBtnMic", 1.5f);
		}else{
			// The mode string is already in Var when ShowVideoAds is called.
			Var.mModeDial = "btn_mic";
			ADS.Instance.ShowVideoAds();
		}
    }
    void onBtnMic()
    {
        FindObjectOfType<ADS>().Show("Mic");
    }
    public void onClickTop()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.MENU_SCREEN, AnalHelper.StandartButton.TOP);
        ADS.countADS++;
        SoundBar.Instance.PlayClick();
        PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }
    public void onClickBtnGallery()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.MENU_SCREEN, AnalHelper.StandartButton.GALLERY);
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        Invoke("onBtnGallery", 1.5f);
    }
    void onBtnGallery()
    {
        ADS.Instance.Show("Gallery");
    }
    public void OpenBtnMic(){
		Destroy(lockMic);
		BtnMic.alpha=1.0f;
	}
    public void onClickBtnBack()
    {
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        Invoke("onBtnBack", 1.5f);
    }
    void onBtnBack()
    {
        ADS.Instance.ShowBack("Start");
    }
    void LateUpdate()
    {
        // The Cancel input calls onBtnBack directly, so it skips the click sound and the 1.5
        // second Kul animation.
        if (Input.GetButtonDown("Cancel")) onBtnBack();
    }
}
