/*
 * Runs the title screen. Awake picks the language, keeps dust across scene loads, activates Google
 * Play Games and signs in, and Start shows the ad icon only when Var.StoreNoAds is 0. The Start
 * button plays the Kul animation and asks ADS for "Menu" 1.5 seconds later, and two other buttons
 * open web pages after 0.3 seconds. The store panel opens only once IAP reports it is initialized;
 * before that a tap only starts initialization, so a second tap is needed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StartUI : MonoBehaviour
{
    public GameObject dust;
    public Animator Kul;
    public GameObject DialRating, PanelStore, ButtonMoreGames;
    void Awake()
    {
        // Russian system language selects RUS; every other language falls back to ENG.
        if (Application.systemLanguage == SystemLanguage.Russian) Localizator.activeLanguage = Localizator.Language.RUS;
        else Localizator.activeLanguage = Localizator.Language.ENG;
        DontDestroyOnLoad(dust);
        GooglePlayGames.PlayGamesPlatform.Activate();
        // The sign-in result is ignored; ResultUI checks Social.localUser.authenticated before
        // reporting scores.
        Social.localUser.Authenticate((bool success) => { });
    }
	void Start () {
        if (Var.StoreNoAds == 0) NorvaRixAdsIcon.Show();
        ButtonMoreGames.SetActive(true);
    }
	public void onClickStart(){
		AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.START_SCREEN, AnalHelper.StandartButton.START);
        SoundBar.Instance.PlayClick();
		Kul.SetBool("show", true);
		Invoke("onStart",1.5f);
    }
    void onStart()
    {
        ADS.Instance.Show("Menu");
    }
    public void onClickMoreGames()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.START_SCREEN, AnalHelper.StandartButton.MORE_GAMES);
        ADS.countADS++;
        SoundBar.Instance.PlayClick();
        Invoke("OpenAkkaunt", 0.3f);
    }
    void OpenAkkaunt()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
    public void onClickRating()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.START_SCREEN, "RATE");
        ADS.countADS++;
        SoundBar.Instance.PlayClick();
        // "Front" is found by name, so the scene needs an active object called Front for the
        // dialog to be parented.
        Instantiate(DialRating, GameObject.Find("Front").transform );
    }
    public void onClickStore()
    {
        if (FindObjectOfType<IAP>().IsInitialized())
        {
            AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.START_SCREEN, AnalHelper.StandartButton.INAPP_STORE);
            ADS.countADS++;
            SoundBar.Instance.PlayClick();
            Instantiate(PanelStore, GameObject.Find("Front").transform);
        }
        else FindObjectOfType<IAP>().InitializePurchasing();
    }
    public void onClickVK()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.START_SCREEN, "VK");
        ADS.countADS++;
        SoundBar.Instance.PlayClick();
        Invoke("OpenVK", 0.3f);
    }
    public void onClickOption()
    {
        SoundBar.Instance.PlayClick();
    }
    void OpenVK()
    {
        Application.OpenURL("https://vk.com/topic-GROUP_ID_TOPIC_ID");
    }
    void LateUpdate()
    {
        // Back on the title screen quits the app; while the store panel is open, its own back closes it.
        if(Input.GetButtonDown("Cancel") && FindObjectOfType<StoreUI>() == null) Application.Quit();
    }
}
