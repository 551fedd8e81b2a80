/*
 * Runs the result screen. Awake fills in the score and verdict, and it removes the detail lock and
 * the x2 button according to Var flags. Start uses Invoke to stagger the Points, Save, Share and
 * x2 animators at 1, 2, 2.5 and 3 seconds, and it reports Var.AllUserPoint to the leaderboard.
 * Replay toggles SoundBar.MyAudio and Visualize together, and LateUpdate keeps the play/stop
 * sprite in step with the audio. Saving copies the clip's samples on the main thread and encodes
 * them to MP3 on a worker thread, and a coroutine closes the dialog when that thread ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Threading;
using System.IO;

public class ResultUI : MonoBehaviour
{
    public GameObject DialAds;
    public Animator Kul;
    public Text TextPoints;
    public Text TextResult;
    public Image Wave, BtnPlay, Lock, Lock_2, Detail;
    public Sprite resPlay, resStop;
    public Animator Points, Save, Share, x2;
    public GameObject DoublePoints;
    public Sprite resDetailOn;
    public GameObject Message;
    private string nameOutputFiles;
    public GameObject DialRating;
    float[] resultClip_samples;
    void Awake()
    {
        if (!Var.closeDetail)
        {
            Destroy(Lock.gameObject);
            Detail.sprite = resDetailOn;
        }
        // The float score is truncated, not rounded: 57.9 shows as 57.
        TextPoints.text = ((int)Var.userPoints).ToString();
        TextResult.text = Localizator.GetTextValue(Var.userResult);
        if (!Var.isDoublePoints)
        {
            Destroy(DoublePoints);
        }
    }
    void Start()
    {
        Invoke("StartPoints", 1.0f);
        Invoke("StartSave", 2.0f);
        Invoke("StartShare", 2.5f);
        if (Var.isDoublePoints) Invoke("Startx2", 3.0f);
        SetScore();
    }
    private void SetScore()
    {
        // Nothing is reported when the player isn't signed in, and the callback ignores the
        // result.
        if (Social.localUser.authenticated) Social.ReportScore(Var.AllUserPoint, "YOUR_LEADERBOARD_ID", (bool success) =>
        {
        });
    }
    void StartPoints() { Points.enabled = true; }
    void StartSave() { Save.enabled = true; }
    void StartShare() { Share.enabled = true; }
    void Startx2()
    {
        x2.enabled = true;
        // This runs only when the x2 offer was scheduled in Start, so the rating dialog needs that
        // offer as well as these three Var conditions, with resultPercent above 0.3.
        if (Var.ruleResult < 0 && Var.countRating >= 0 && Var.resultPercent > 0.3f)
            Instantiate(DialRating, GameObject.Find("Front").transform);
    }
    public void onClickBtnPlay()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.RESULT_SCREEN, "REPLAY");
        if (FindObjectOfType<SoundBar>().MyAudio.isPlaying)
        {
            FindObjectOfType<SoundBar>().MyAudio.Stop();
            FindObjectOfType<Visualize>().StopVisual();
        }
        else
        {
            FindObjectOfType<SoundBar>().MyAudio.Play();
            // Visualize is pointed at MyAudio before StartVisual so it reads the clip that just
            // started.
            FindObjectOfType<Visualize>().audio = FindObjectOfType<SoundBar>().MyAudio;
            FindObjectOfType<Visualize>().StartVisual();
        }
    }
    public void BtnDetail()
    {
        ADS.countADS++;
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.RESULT_SCREEN, "DETAIL_RESULT");
        SoundBar.Instance.PlayClick();
        if (!Var.closeDetail)
        {
            Kul.SetBool("show", true);
            Invoke("onClickDetail", 1.5f);
        }
        else
        {
            Var.mModeDial = "detail";
            ADS.Instance.ShowVideoAds();
        }
    }
    void onClickDetail()
    {
        SceneManager.LoadScene("Detail");
    }
    public void onClickDoublePoints()
    {
        ADS.countADS++;
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.RESULT_SCREEN, "x2");
        SoundBar.Instance.PlayClick();
        Var.mModeDial = "x2";
        ADS.Instance.ShowVideoAds();
    }
    public void onClickShare()
    {
        SoundBar.Instance.PlayClick();
        AnalHelper.SendButtonEvent("GAME_SCREEN", AnalHelper.StandartButton.SHARE);
        ADS.countADS++;
        // Captures a band the full width of the screen and a third of its height, starting a third
        // plus a twelfth up from the bottom. On a 1920-pixel-high screen that is y=800 and a
        // height of 640.
        GetComponent<Screenshot>().SaveScreenshot(0, Screen.height/3+(Screen.height/12), Screen.width, Screen.height/3, "result_point", 
                Localizator.GetTextValue("share"), Localizator.GetTextValue("title_share"));
    }
    public void OpenDetails()
    {
        Destroy(Lock.gameObject);
        Detail.sprite = resDetailOn;
        Var.closeDetail = false;
    }
    public void GetDoublePoints()
    {
        Destroy(Lock_2.gameObject);
        Var.closeX2 = false;
        Destroy(DoublePoints);
        Var.isDoublePoints = false;
        // The undoubled points are added to the saved total before doubling. For example, 40 adds
        // 40 to AllUserPoint and then shows 80.
        Var.AllUserPoint += (int)Var.userPoints;
        PlayerPrefs.SetInt("AllUserPoint", Var.AllUserPoint);
        Var.userPoints *= 2;
        TextPoints.text = ((int)Var.userPoints).ToString();
        SetScore();
    }
    public void onClickBtnRestart()
    {
        AnalHelper.SendButtonEvent(AnalHelper.StandartScreen.RESULT_SCREEN, "RESTART");
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        Invoke("onBtnRestart", 1.5f);
    }
    void onBtnRestart()
    {
        ADS.Instance.ShowBack("Game");
    }
    public void onClickBtnBack()
    {
        SoundBar.Instance.PlayClick();
        Kul.SetBool("show", true);
        Invoke("onBtnBack", 1.5f);
    }
    public void onClickBtnSave()
    {
        Message.transform.Find("bg").gameObject.SetActive(true);
        Message.transform.Find("Loading").gameObject.SetActive(false);
        Message.transform.Find("bg/InputField").GetComponent<InputField>().text = Var.nameTrack;
        Message.GetComponent<Animator>().enabled = true;
        Message.GetComponent<Animator>().SetBool("show",true);
    }
    public void onClickSave()
    {
        // An empty name does nothing and leaves the dialog open.
        if (!string.IsNullOrEmpty( Message.transform.Find("bg/InputField").GetComponent<InputField>().text ) )
        {
            nameOutputFiles = Path.Combine(Var.pathTrackGallery, Message.transform.Find("bg/InputField").GetComponent<InputField>().text);
            Message.transform.Find("bg").gameObject.SetActive(false);
            Message.transform.Find("Loading").gameObject.SetActive(true);
            // Unity's GetData must run on the main thread, so the samples are copied here into a
            // buffer of samples × channels entries. For example, 10 seconds of mono audio at 44.1
            // kHz gives 441000 entries.
            resultClip_samples = new float[SoundBar.Instance.MyAudio.clip.samples * SoundBar.Instance.MyAudio.clip.channels];
            SoundBar.Instance.MyAudio.clip.GetData(resultClip_samples, 0);
            // The worker reads nameOutputFiles and resultClip_samples from fields, so both are set
            // before the thread starts.
            Thread thread = new Thread(Encode);
            thread.Start();
            StartCoroutine(WaitThreadEnd(thread));
        }
    }
    IEnumerator WaitThreadEnd(Thread thread)
    {
        while (thread.IsAlive) yield return null;
        Message.GetComponent<Animator>().SetBool("show",false);
    }
    void Encode()
    {
        EncodeMP3.convert(resultClip_samples, nameOutputFiles, 128);
        // Zeroes the buffer's contents; the array itself stays referenced by the field.
        System.Array.Clear(resultClip_samples, 0, resultClip_samples.Length);
    }
    public void onClickCancel()
    {
        Message.GetComponent<Animator>().SetBool("show",false);
    }
    void onBtnBack()
    {
        ADS.Instance.ShowBack("Menu");
    }
    void LateUpdate()
    {
        if(Input.GetButtonDown("Cancel")) onClickBtnBack();
        // Runs every frame, so any stop, including the clip reaching its end, switches the icon
        // back and stops the visualizer.
        if (FindObjectOfType<SoundBar>().MyAudio.isPlaying) BtnPlay.sprite = resStop;
        else
        {
            BtnPlay.sprite = resPlay;
            FindObjectOfType<Visualize>().StopVisual();
        }
    }

}
