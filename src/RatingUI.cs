using UnityEngine;

/// <summary>
/// The rating dialog: rate opens the game's store page and is not offered again; later closes it.
/// </summary>
public class RatingUI : MonoBehaviour
{
    public void onClickRate()
    {
        SoundBar.Instance.PlayClick();
        Var.countRating = -1;
        PlayerPrefs.SetInt("countRating", -1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=APP_ID");
        Destroy(gameObject);
    }
    public void onClickLater()
    {
        SoundBar.Instance.PlayClick();
        Destroy(gameObject);
    }
}
