using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/// <summary>
/// Ads: the banner and the rewarded video (Google Mobile Ads), the interstitial between screens and
/// the cross-promo icon (NorvaRix). The first instance registers, as in SoundBar.
/// </summary>
public class ADS : MonoBehaviour, INorvaRixAdsListener, INorvaRixAdsListenerIcon
{
    public static ADS Instance;
    /// <summary>Taps and screen changes since the last interstitial.</summary>
    public static int countADS;
    public static BannerView bannerView;
    const int countInterstitial = 5;
    private string nextScene;

    void Awake()
    {
        if (Instance != null)
        {
            return;
        }
        Instance = this;
        MobileAds.Initialize("APP_ID");
        NorvaRixAds.Init(this);
        NorvaRixAdsIcon.Init(this);
        RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed += (sender, args) => LoadVideo();
    }
    void Start()
    {
        if (Instance != this) return;
        bannerView = new BannerView("BANNER_ID", AdPosition.Bottom);
        if (Var.StoreNoAds == 0) bannerView.LoadAd(new AdRequest());
        LoadVideo();
    }
    void LoadVideo()
    {
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest(), "REWARDED_VIDEO_ID");
    }
    /// <summary>Goes on to a scene; the move counts toward the interstitial.</summary>
    public void Show(string scene)
    {
        countADS++;
        ShowBack(scene);
    }
    /// <summary>Goes back to a scene; the move itself does not count.</summary>
    public void ShowBack(string scene)
    {
        if (Var.StoreNoAds == 0 && countADS >= countInterstitial)
        {
            countADS = 0;
            nextScene = scene;
            NorvaRixAds.ShowInterstitial();
        }
        else SceneManager.LoadScene(scene);
    }
    public void ShowVideoAds()
    {
        if (RewardBasedVideoAd.Instance.IsLoaded()) RewardBasedVideoAd.Instance.Show();
        else
        {
            FindObjectOfType<Snackbox>().ShowMessage(Localizator.GetTextValue("connecting_no_load"));
            LoadVideo();
        }
    }
    void HandleRewarded(object sender, Reward args)
    {
        switch (Var.mModeDial)
        {
            case "btn_mic":
                Var.closeBtnMic = 0;
                PlayerPrefs.SetInt("closeBtnMic", 0);
                FindObjectOfType<MenuUI>().OpenBtnMic();
                break;
            case "mic":
                Var.closeMic[Var.currentMic] = 0;
                PlayerPrefs.SetInt("closeMic" + Var.currentMic, 0);
                FindObjectOfType<MicUI>().OpenMic();
                break;
            case "detail":
                FindObjectOfType<ResultUI>().OpenDetails();
                break;
            case "x2":
                FindObjectOfType<ResultUI>().GetDoublePoints();
                break;
        }
    }
    // One set of methods serves both NorvaRix listeners: the interstitial's close or failure goes
    // on to the waiting scene; the icon has none waiting.
    public void onLoad() { }
    public void onFail() { onClose(); }
    public void onClose()
    {
        if (nextScene == null) return;
        SceneManager.LoadScene(nextScene);
        nextScene = null;
    }
}
