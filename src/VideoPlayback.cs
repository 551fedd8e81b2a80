using UnityEngine;
using YoutubeLight;
using System.Collections.Generic;
using UnityEngine.Video;

/// <summary>
/// Resolves a YouTube stream for Var.videoID, plays it in VideoPlayer and reports progress to
/// GameUI.
/// </summary>
public class VideoPlayback : MonoBehaviour
{
	string videoUrl;
	public VideoPlayer unityVideoPlayer; //Видеоплеер(аудиоплеер)
	RequestResolver resolver;

	public void Start()
	{		
		resolver = gameObject.AddComponent<RequestResolver> ();
		PrepareYoutubeVideo();
	}
    
    //Подготовка для загрузки ссылок для скачивания
	public void PrepareYoutubeVideo()
	{
		FindObjectOfType<GameUI> ().ShowLoading ();
		StartCoroutine(resolver.GetDownloadUrls(FinishLoadingUrls, Var.videoID, false)); //ID Видео
	}

    //Обработка окончания загрузки их списка
    private void FinishLoadingUrls()
    {
		List<VideoInfo> videoInfos = resolver.videoInfos; //Получение списка
		// Prefers 720p MP4, then 360p MP4. If neither exists, nothing is prepared and the loading
		// indicator stays on.
		int Resolution = 720; //Желаемое качество 
		bool isNormalVideo = false;

		foreach (VideoInfo info in videoInfos)
		{			
			if (info.VideoType == VideoType.Mp4 && info.Resolution == Resolution) {
				// Protected URLs are decrypted asynchronously and continue in DecryptVideoDone.
				if (info.RequiresDecryption) {
					StartCoroutine (resolver.DecryptDownloadUrl (DecryptVideoDone, info));
				} else {
					videoUrl = info.DownloadUrl;
					PrepareVideo ();     
				}

				isNormalVideo = true;
				break;
			}      
		}

		if (isNormalVideo == false) {
			foreach (VideoInfo info in videoInfos) {
				if (info.VideoType == VideoType.Mp4 && info.Resolution == 360) {
					if (info.RequiresDecryption) {
						StartCoroutine (resolver.DecryptDownloadUrl (DecryptVideoDone, info));
					} else {
						videoUrl = info.DownloadUrl;
						PrepareVideo ();     
					}

					break;
				} 
			}
		}        
    }
	    
    //Расшифровка ссылки на видео
    public void DecryptVideoDone(string url)
	{
		videoUrl = url;
		PrepareVideo ();     
	}

    //Запуск(установка) видеоплеера с новой ссылкой
	public void PrepareVideo()
	{
		unityVideoPlayer.source = VideoSource.Url; //Установка что воспроизведение по URL
		unityVideoPlayer.url = videoUrl; //Установка ссылки
		unityVideoPlayer.Prepare (); //Подготовка

        //Добавляем событие на окончание загрузки видео/аудио
		unityVideoPlayer.prepareCompleted += VideoPrepared;
	}

    //Обработка окончания загрузки видео/аудио
	void VideoPrepared(VideoPlayer vPlayer)
	{
		// The handler removes itself, so each PrepareVideo call runs it once.
		unityVideoPlayer.prepareCompleted -= VideoPrepared;

		//Добавляем событие на окончание проигрывания
		unityVideoPlayer.loopPointReached += PlaybackDone;
		//Скрыть надпись об ожидании(грузится)
		FindObjectOfType<GameUI> ().HideLoading ();
		//Сообщить про длину видео
		FindObjectOfType<GameUI> ().SetLenghtVideo ();

		// The tutorial starts only at its first step, after the video is ready.
		if(Var.ruleGame == 0)
		{
			FindObjectOfType<TutorialGame>().StartTutorial();
		}
	}

    //Обработка окончания проигрывания видео/аудио
	void PlaybackDone(VideoPlayer vPlayer)
	{
		OnVideoFinished();
	}

    //Обработка окончания проигрывания видео/аудио
	public void OnVideoFinished()
	{
		// Calling this before the video is prepared does nothing.
		if(unityVideoPlayer.isPrepared)
		{
			FindObjectOfType<GameUI> ().FinishVideo ();
		}
	}
}
