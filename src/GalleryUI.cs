/*
 * Lists the recordings saved in Var.pathTrackGallery and deletes one on confirmation. Start copies
 * TrackPrefab under Content once per file and has each copy's TrackGallery show that file.
 * ShowDial keeps the path in deletePath and opens DialDelete; onClickYes then deletes that file
 * and destroys every row whose pathTrack matches it. Back, by button or the Cancel input, drops
 * the curtain and returns to Menu 1.5 seconds later.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gallery screen: one TrackGallery row per saved recording; a row's trash button asks before the
/// file and its row are deleted.
/// </summary>
public class GalleryUI : MonoBehaviour
{
    public Animator Kul;
    public GameObject TrackPrefab;
    public Transform Content;
    public GameObject DialDelete;
    private string deletePath;

    void Start()
    {
        // The paths are sorted so the rows follow the file names, not the order in which the
        // directory lists them.
        string[] files = Directory.GetFiles(Var.pathTrackGallery);
        System.Array.Sort(files);
        foreach (string file in files)
        {
            Instantiate(TrackPrefab, Content).GetComponent<TrackGallery>().setTrackView(file);
        }
    }
    public void ShowDial(string path, string name)
    {
        deletePath = path;
        DialDelete.transform.Find("Text").GetComponent<Text>().text = Localizator.GetTextValue("dial_delete_track") + name;
        DialDelete.SetActive(true);
    }
    public void onClickYes()
    {
        SoundBar.Instance.PlayClick();
        File.Delete(deletePath);
        foreach (TrackGallery track in FindObjectsOfType<TrackGallery>())
        {
            if (track.pathTrack == deletePath) Destroy(track.gameObject);
        }
        DialDelete.SetActive(false);
    }
    public void onClickNo()
    {
        SoundBar.Instance.PlayClick();
        DialDelete.SetActive(false);
    }
    public void onClickBtnBack()
    {
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        Invoke("onBtnBack", 1.5f);
    }
    void onBtnBack()
    {
        // Uses ShowBack, so leaving the gallery does not add to the interstitial count.
        ADS.Instance.ShowBack("Menu");
    }
    void LateUpdate()
    {
        if (Input.GetButtonDown("Cancel")) onClickBtnBack();
    }
}
