using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Detail screen: the voice analysis that GameUI.BtnSave filled, one value per label detail0..detail4.
/// </summary>
public class DetailUI : MonoBehaviour
{
    public Animator Kul;
    public Text[] Values;

    void Start()
    {
        for (int i = 0; i < Values.Length; i++)
        {
            Values[i].text = Var.voiceAnalisys[i] + "%";
        }
    }
    public void onClickBtnBack()
    {
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        Invoke("onBtnBack", 1.5f);
    }
    void onBtnBack()
    {
        SceneManager.LoadScene("Result");
    }
    void LateUpdate()
    {
        if (Input.GetButtonDown("Cancel")) onClickBtnBack();
    }
}
