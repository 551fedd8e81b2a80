/*
 * Runs the karaoke game screen: a video track plays with a progress slider and time labels, and a
 * microphone recording runs alongside it while points build up each second. Awake starts a
 * countdown that raises a no-connection panel unless HideLoading stops it first. Play toggles the
 * video and starts the SetProgress poll. Rec works only while the video plays; it opens the
 * default microphone for the video's rounded length, and a second press or FinishVideo stops both
 * and shows Restart and Save. Save turns the points into a result key and scores in Var, then
 * hands over to ADS after a 1.5-second Kul animation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class GameUI : MonoBehaviour {
	public Animator Kul;
	public GameObject Play, Rec, Restart, Save, NotConnection;
	public Image Mic;
	public Sprite[] resMic;
	public Sprite resStop, resRec, resPlay, resPause;
	/// <summary>
	/// These two flags are polled by the coroutines: clearing isPlay ends SetProgress and clearing
	/// isRec ends SetPoints, each on its next tick.
	/// </summary>
	public bool isRec, isPlay;
	public Text TextNameTrack;
	public GameObject Points, LoadingPanel;

	public VideoPlayer sourceVideo;
	public Slider progressSlider;

	public Text currentTimeString;
	public Text totalTimeString;


	/// <summary>
	/// Both are whole seconds rounded from frame counts. totalVideoDuration also sets the
	/// microphone clip length and the score ceiling in BtnSave, so SetLenghtVideo must have run
	/// before recording or saving.
	/// </summary>
	private float totalVideoDuration, currentVideoDuration;

	private int minFreq;
	private int maxFreq;

	/// <summary>
	/// Kept so that HideLoading can stop the same coroutine instance that Awake started.
	/// </summary>
	private IEnumerator NoConnect;




	void Awake() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Var.userPoints = 0;
		Mic.sprite = resMic[Var.currentMic];
		TextNameTrack.text = Var.nameTrack;
		NoConnect = WaitingLoading(10);
		StartCoroutine(NoConnect);
	}

	/// <summary>
	/// Yields once a second, and the first pass runs at once. On the tenth pass, about nine seconds
	/// after Awake, it raises Kul and schedules NoConnection 1.5 s later. Stopping the coroutine
	/// before that pass prevents both, but stopping it does not cancel an Invoke that is already
	/// scheduled.
	/// </summary>
	IEnumerator WaitingLoading(int i) {
		while (i > 0) {
			i--;
			Debug.Log("cor");
			if (i == 0) {
				Kul.SetBool("show", true);
				Invoke("NoConnection", 1.5f);
			}
			yield return new WaitForSeconds(1f);
		}
	}

	private void NoConnection() {
		NotConnection.SetActive(true);
	}


	public void ConnectionRestart() {
		SoundBar.Instance.PlayClick();
		SceneManager.LoadScene("Game");
	}

	#region Play

	public void BtnPlay() {
		AnalHelper.SendButtonEvent(AnalHelper.ParamScreen.GAME_SCREEN, AnalHelper.StandartButton.PLAY);
		if (!isPlay) {
			isPlay = true;
			sourceVideo.Play();
			StartCoroutine(SetProgress());
			Play.GetComponent<Image>().sprite = resPause;
		} else {
			isPlay = false;
			sourceVideo.Pause();
			Play.GetComponent<Image>().sprite = resPlay;
		}
	}

	public void SetLenghtVideo() {
		// Frame count divided by frame rate gives seconds: 3600 frames at 30 fps is 120, which the
		// slider uses as its maximum and the label shows as 02:00.
		totalVideoDuration = Mathf.RoundToInt(sourceVideo.frameCount / sourceVideo.frameRate);
		progressSlider.maxValue = totalVideoDuration;
		totalTimeString.text = FormatTime(Mathf.RoundToInt(totalVideoDuration));
	}

	IEnumerator SetProgress() {
		while (isPlay) {
			// Samples the playhead every 0.1 s while isPlay holds. Passing false updates the
			// slider without raising its change callback, so the poll does not start a seek.
			currentVideoDuration = Mathf.RoundToInt(sourceVideo.frame / sourceVideo.frameRate);
			progressSlider.Set(currentVideoDuration, false);
			currentTimeString.text = FormatTime(Mathf.RoundToInt(currentVideoDuration));
			yield return new WaitForSeconds(0.1f);
		}
	}

	public void Seek() {
		// Seeks only when the player reports it can both set time and step. Otherwise the slider
		// moves but playback stays where it is.
		if (sourceVideo.canSetTime && sourceVideo.canStep) {
			ShowLoading();
			if (isPlay) {
				sourceVideo.Pause();
			}
			// Subscribed once per seek and removed again in SeekVideoDone, so each seek gets a
			// single callback.
			sourceVideo.seekCompleted += SeekVideoDone;
			// A slider value that rounds to 0 seeks to 1 s instead of 0; any other value seeks to
			// its whole-second rounding.
			if (Mathf.RoundToInt(progressSlider.value) == 0) {
				sourceVideo.time = 1;
			} else {
				sourceVideo.time = Mathf.RoundToInt(progressSlider.value);
			}
		}
	}

	void SeekVideoDone(VideoPlayer vp) {
		Debug.Log("SeekDone");
		sourceVideo.seekCompleted -= SeekVideoDone;
		HideLoading();
		// FinishVideo clears isPlay before it calls Seek, so a reset seek leaves the video paused
		// rather than resuming it.
		if (isPlay) {
			sourceVideo.Play();
		}
	}

	public void ShowLoading() {
		if (LoadingPanel != null) {
			LoadingPanel.SetActive(true);
		}
		Play.GetComponent<Button>().interactable = false;
		Rec.GetComponent<Button>().interactable = false;
	}

	public void HideLoading() {
		// Stops the no-connection countdown, so any completed load or seek before the tenth second
		// keeps the panel hidden.
		StopCoroutine(NoConnect);
		if (LoadingPanel != null) {
			LoadingPanel.SetActive(false);
		}
		Play.GetComponent<Button>().interactable = true;
		Rec.GetComponent<Button>().interactable = true;
	}
	#endregion

	#region Record
	public void BtnRec() {
		SoundBar.Instance.PlayClick();
		ADS.countADS += 1;
		AnalHelper.SendButtonEvent(AnalHelper.ParamScreen.GAME_SCREEN, AnalHelper.SpecialButton.REC);
		// Recording needs the track to be playing; otherwise the player gets a message and the
		// Play button is animated.
		if (isPlay) {
			if (!isRec) {
				isRec = true;
				progressSlider.interactable = false;
				prepareMic();
			} else {
				FinishVideo();
			}
		} else {
			FindObjectOfType<Snackbox>().ShowMessage(Localizator.GetTextValue("msg_rec"));
			// The first press only enables the Play animator; later presses fire its blink trigger
			// again.
			if (!Play.GetComponent<Animator>().enabled) {
				Play.GetComponent<Animator>().enabled = true;
			} else {
				Play.GetComponent<Animator>().SetTrigger("blink");
			}
		}
	}

	private void StartRecord() {
		Rec.GetComponent<Image>().sprite = resStop;
		// Uses the default device with no looping, a clip length equal to the video's whole
		// seconds, and the highest rate that prepareMic found.
		SoundBar.Instance.MyAudio.clip = Microphone.Start(null, false, (int)totalVideoDuration, maxFreq);
		SoundBar.Instance.MyAudio.volume = 1;
		Points.SetActive(true);
		StartCoroutine(SetPoints());
		Play.SetActive(false);
	}

	private void prepareMic() {
		if (Microphone.devices.Length <= 0) {
			FindObjectOfType<Snackbox>().ShowMessage(Localizator.GetTextValue("msg_mic"));
			isRec = false;
			progressSlider.interactable = true;
		} else {
			Microphone.GetDeviceCaps(null, out minFreq, out maxFreq);

			// Unity reports 0 for both values when a device accepts any rate, and 44100 Hz is used
			// in that case.
			if (minFreq == 0 && maxFreq == 0) {
				maxFreq = 44100;
			}
			StartRecord();
		}
	}

	private void stopMic() {
		// The sample position is read before End and passed to CutAudioClip as the recorded
		// length.
		int lastPos = Microphone.GetPosition(null);
		Microphone.End(null);
		SoundBar.Instance.CutAudioClip(lastPos);
	}


	IEnumerator SetPoints() {
		while (isRec) {
			// Adds the current mic's per-second value, with the first addition made at once: a mic
			// worth 5 over 60 seconds gives about 300 points.
			Var.userPoints += Var.micPoints[Var.currentMic];
			Points.transform.Find("TextPoints").GetComponent<Text>().text = ((int)Var.userPoints).ToString();
			yield return new WaitForSeconds(1);
		}
	}

	public void FinishVideo() {
		if (isPlay) {
			isPlay = false;
			sourceVideo.Pause();
			Play.GetComponent<Image>().sprite = resPlay;
			// Rewinds to 1 s and runs Seek, which shows loading and disables Play and Rec until
			// the seek completes.
			sourceVideo.time = 1;
			progressSlider.Set(1, false);
			Seek();
			currentTimeString.text = FormatTime(0);
		}
		if (isRec) {
			isRec = false;
			Rec.GetComponent<Image>().sprite = resRec;
			Restart.SetActive(true);
			Save.SetActive(true);
			Rec.SetActive(false);
			stopMic();
			if (Var.ruleGame == 3) {
				FindObjectOfType<TutorialGame>().OnMouseUp();
			}
		}
	}
	#endregion


	public void BtnRestart() {
		ADS.countADS += 1;
		AnalHelper.SendButtonEvent(AnalHelper.ParamScreen.GAME_SCREEN, AnalHelper.SpecialButton.RESTART);
		SoundBar.Instance.PlayClick();
		Restart.SetActive(false);
		Points.SetActive(false);
		Save.SetActive(false);
		Play.SetActive(true);
		Rec.SetActive(true);
		progressSlider.interactable = true;
		Var.userPoints = 0;
	}

	public void BtnSave() {
		ADS.countADS += 1;
		AnalHelper.SendButtonEvent(AnalHelper.ParamScreen.GAME_SCREEN, AnalHelper.SpecialButton.SAVE_TRACK);
		SoundBar.Instance.PlayClick();
		// Compares points with a full-length take on the last mic: a 120 s video with a last mic
		// worth 10 gives a ceiling of 1200, so 300 points is 0.25 and falls in the result2 band.
		Var.resultPercent = Var.userPoints / (totalVideoDuration * Var.micPoints[Var.micPoints.Length - 1]);
		if (Var.resultPercent <= 0.1f) {
			// The upper bound of Random.Range is exclusive for ints, so the bands draw
			// result1_0–1, result2_0–3 and result3_0–5, and these must all exist in Localizator.
			Var.userResult = "result1_" + Random.Range(0, 2);
		} else if (Var.resultPercent > 0.1f && Var.resultPercent <= 0.3f) {
			Var.userResult = "result2_" + Random.Range(0, 4);
		} else if (Var.resultPercent > 0.3f && Var.resultPercent <= 0.9f) {
			Var.userResult = "result3_" + Random.Range(0, 6);
		} else {
			Var.userResult = "result4";
		}
		if (Var.StoreUnlockContent == 0) {
			Var.closeDetail = true;
		} else {
			Var.closeDetail = false;
		}
		Var.isDoublePoints = true;
		for (int i = 0; i < Var.voiceAnalisys.Length; i++) {
			// Each entry gets a whole number from 20 to 100 inclusive.
			Var.voiceAnalisys[i] = Random.Range(20, 101);
		}
		Var.AllUserPoint += (int)Var.userPoints;
		PlayerPrefs.SetInt("AllUserPoint", Var.AllUserPoint);
		sourceVideo.Stop();
		Kul.SetBool("show", true);
		// The 1.5 s delay lets the Kul animation play before ADS takes over.
		Invoke("onOk", 1.5f);
	}

	private void onOk() {
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		ADS.Instance.Show("Result");
	}

	public void onClickBtnBack() {
		SoundBar.Instance.PlayClick();
		if (isPlay || isRec) {
			sourceVideo.Stop();
		}
		// The microphone is ended only when a take is in progress.
		if (isRec) Microphone.End(null);
		Kul.SetBool("show", true);
		Invoke("onBtnBack", 1.5f);
	}

	private void onBtnBack() {
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		ADS.Instance.ShowBack("Track");
	}


	void LateUpdate() {
		if (Input.GetButtonDown("Cancel")) {
			onClickBtnBack();
		}
	}


	/// <summary>
	/// Shows minutes and seconds below an hour and adds hours above it: 5 gives 00:05, 75 gives
	/// 01:15 and 3725 gives 01:02:05.
	/// </summary>
	string FormatTime(int time) {
		int hours = (time / 3600);
		int minutes = ((time % 3600) / 60);
		int seconds = (time % 3600) % 60;
		if (hours == 0 && minutes != 0) {
			return minutes.ToString("00") + ":" + seconds.ToString("00");
		} else if (hours == 0 && minutes == 0) {
			return "00" + ":" + seconds.ToString("00");
		} else {
			return hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
		}
	}
}
