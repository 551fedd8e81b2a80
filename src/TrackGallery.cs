/*
 * Drives one row in a list of locally stored audio files: it shows the file name, toggles playback
 * on click, and hands deletion to the gallery dialog. Playback uses the shared SoundBar audio
 * source. Starting a row stops that source and resets every other playing row's visuals. The file
 * is then read through a WWW coroutine from a file URL, and isPlay becomes true only once the clip
 * starts. Pausing changes only this row.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TrackGallery : MonoBehaviour, IPointerClickHandler
{
    //Изображение кнопки при возопроизведении песни
    public Sprite Play;

    //Изображение кноки при остановке воспроизведения песни
    public Sprite Stop;

    //При воспроизведении песни -  true
    public bool isPlay = false;

    //Переменная хранит путь к песне элемента списка
    public string pathTrack;

    //Имя трека
    private string nameTrack;
    
    //Цвет неактивной дорожки
    private Color TrackOff = new Color (0, 0, 0, 200) / 255f;

    //Цвет активной дорожки
    private Color TrackOn = new Color (255, 255, 255, 200) / 255f;

    //Установить значения элемента списка
    public void setTrackView(string path)
    {
        pathTrack = path;
        // The display name is cached so the delete dialog can reuse it.
        nameTrack = getFileName(path);
        transform.Find("TrackName").GetComponent<Text>().text = nameTrack;
    }

    //Получить имя песни
    private string getFileName(string path)
    {
        // Strips the directory and the extension, checking backslashes before forward slashes:
        // "C:\\music\\song.mp3" gives "song", and "/sdcard/a.b.ogg" gives "a.b" because only the
        // last dot is cut.
        if(path.LastIndexOf('\\') >= 0)
        {
            string s = path.Substring(path.LastIndexOf('\\') + 1);
            if (s.LastIndexOf('.') >= 0) {
                return s.Remove(s.LastIndexOf('.'));
            } else {
                return s;
            }
        } else if(path.LastIndexOf('/') >= 0)
        {
            string s = path.Substring(path.LastIndexOf('/') + 1);
            if (s.LastIndexOf('.') >= 0) {
                return s.Remove(s.LastIndexOf('.'));
            } else {
                return s;
            }
        } else
        {
            // With no separator the whole path comes back unchanged, extension included.
            return path;
        }
    }

    //Нажатие на кнопку воспроизведения
    public void OnPointerClick(PointerEventData eventData)
    {
        // Each click adds to the shared ADS counter, whether it starts or pauses playback.
        ADS.countADS += 1;
        SoundBar.Instance.PlayClick();

        if (isPlay == false) {
			// Stopping the shared source first silences whichever row was playing before this file
			// loads.
			SoundBar.Instance.MyAudio.Stop();
			//Сбросить все остальные
			TrackGallery[] tracks = FindObjectsOfType<TrackGallery>();
			// Only rows flagged as playing are reset. This row still has isPlay false, so the loop
			// skips it.
			for (int i = 0; i < tracks.Length; i++) {
				if (tracks[i].isPlay == true) {
					tracks[i].isPlay = false;
					tracks[i].transform.Find ("BtnPlay").GetComponent<Image> ().sprite = Play;
					tracks[i].transform.Find ("BtnTrash").GetComponent<Image> ().color = Color.white;
					tracks[i].GetComponent<Image>().color = TrackOff;
				}
			}

            // The visuals switch to the playing state at once, but isPlay stays false until
            // LoadFile starts the clip. A second click during loading therefore takes this branch
            // again.
            GetComponent<Image>().color = TrackOn;
            transform.Find("BtnPlay").GetComponent<Image>().sprite = Stop;
            transform.Find("BtnTrash").GetComponent<Image>().color = Color.black;
            PlayUserTrack(pathTrack);
        } else
        {
			// Pause keeps the clip position. The next click on this row still goes through the
			// start branch, which stops the source and reloads the file from the beginning.
			SoundBar.Instance.MyAudio.Pause();
			transform.Find("BtnPlay").GetComponent<Image>().sprite = Play;
			transform.Find("BtnTrash").GetComponent<Image>().color = Color.white;
			GetComponent<Image>().color = TrackOff;
			isPlay = false;
        }
	}

	//Получить ссылку на файл
	public static string GetFileURL(string path)
    {
		return new System.Uri(path).AbsoluteUri;
    }

	void PlayUserTrack(string path)
	{
		StartCoroutine(LoadFile(GetFileURL(path)));
	}

	//Проигрывание аудио файла с диска телефона
	IEnumerator LoadFile(string url)
	{
		// The using block disposes the request after the clip has been taken from it.
		using (WWW www = new WWW(url))
		{
			// Yielding the WWW suspends the coroutine until the download finishes or fails.
			yield return www;
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError(www.error);
			}
			else
			{
				// The loaded clip replaces whatever the shared source held. On a download error
				// the previous clip stays and isPlay is left false.
				SoundBar.Instance.MyAudio.clip = www.GetAudioClip();
				if (null != SoundBar.Instance.MyAudio.clip)
				{
					SoundBar.Instance.MyAudio.Play();
					isPlay = true;
				}
				else
				{
					Debug.LogError("Error play track");
				}
			}
		}
	}
	
    //Удалить запись
	public void onClickDeleteTrack()
	{
		SoundBar.Instance.PlayClick();
		// Deletion is handed to GalleryUI's dialog, which gets both the full path and the display
		// name.
		FindObjectOfType<GalleryUI>().ShowDial(pathTrack, nameTrack);
	}
}
