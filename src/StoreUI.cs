/*
 * Runs the store panel. Start fills each row's name, price and description from IAP's static
 * arrays by index. Purchase and restore taps are logged and forwarded to the scene's IAP, and the
 * panel destroys itself on back or Cancel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StoreUI : MonoBehaviour {
    public Text[] Name;
    public Text[] Price;
    public Text[] Detail;
    public GameObject ButtonRestore;
    void Start () {
        ButtonRestore.SetActive(false);
        // Name.Length drives the loop, so Price and Detail must be at least as long, and
        // IAP.names, price and desc need at least that many entries.
        for (int i = 0; i < Name.Length; i++)
        {
            Name[i].text = IAP.names[i];
            Price[i].text = IAP.price[i];
            Detail[i].text = IAP.desc[i];
        }
    }
    public void BuyNoAds()
    {
        SoundBar.Instance.PlayClick();
        AnalHelper.SendProgressEvent(AnalHelper.StandartScreen.STORE, "NO_ADS_BUY");
        FindObjectOfType<IAP>().BuyNoAds();
    }
    public void BuyUnlockContent()
    {
        SoundBar.Instance.PlayClick();
        AnalHelper.SendProgressEvent(AnalHelper.StandartScreen.STORE, "ALL_CONTENT");
        FindObjectOfType<IAP>().BuyUnlockContent();
    }
    public void BuyPremium()
    {
        SoundBar.Instance.PlayClick();
        AnalHelper.SendProgressEvent(AnalHelper.StandartScreen.STORE, "PREMIUM");
        FindObjectOfType<IAP>().BuyPremium();
    }
    public void onClickResore()
    {
        SoundBar.Instance.PlayClick();
        FindObjectOfType<IAP>().RestorePurchases();
    }
    public void onBtnBack()
    {
        SoundBar.Instance.PlayClick();
        Destroy(gameObject);
    }
    void LateUpdate()
    {
        if (Input.GetButtonDown("Cancel")) onBtnBack();
    }
}
