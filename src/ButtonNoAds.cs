using UnityEngine;

/// <summary>
/// The no-ads button: a tap buys no-ads through IAP; once no-ads is bought it is gone.
/// </summary>
public class ButtonNoAds : MonoBehaviour
{
    void Start()
    {
        if (Var.StoreNoAds == 1) Destroy(gameObject);
    }
    void OnMouseUp()
    {
        SoundBar.Instance.PlayClick();
        FindObjectOfType<IAP>().BuyNoAds();
    }
}
