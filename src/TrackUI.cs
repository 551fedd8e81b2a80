/*
 * Runs the karaoke search screen. It searches YouTube for the last query with " karaoke" appended,
 * or plain "karaoke", and fills a fixed set of list rows from the results. Buttons and the Cancel
 * key close a curtain animation, then after 1.5 seconds call ADS.Instance.Show or ShowBack with a
 * target name. The last query lives in the static Var.lastQuery, so it survives scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrackUI : MonoBehaviour
{
	YoutubeAPIManager youtubeapi;

	//Элементы списка
	public Track[] videoListUI;

	//Поисковый запро
	public InputField SearchText;

	//Аниматор для Кулисы
	public Animator Kul;

	//Сообщение показывать для загрузки
	public GameObject MessageReload;

	//Сообщение если нет ответа от сервера (отсутствует), например при неправильном интернет соединении
	public GameObject TextInfo;

	void Awake()
	{
		// Reuses a YoutubeAPIManager already in the scene. Otherwise one is added here, and only
		// in that case is the search field refilled with the last query.
		youtubeapi = FindObjectOfType<YoutubeAPIManager>();

		if(youtubeapi == null)
		{
			SearchText.text = Var.lastQuery;
			youtubeapi = gameObject.AddComponent<YoutubeAPIManager>();
		}
	}

	void Start()
	{
		// A null or empty query searches plain "karaoke". Otherwise a query such as "queen"
		// becomes "queen karaoke".
		if(string.IsNullOrEmpty(Var.lastQuery))
		{
			Search("karaoke");
		}else
		{
			Search (Var.lastQuery + " karaoke");
		}
	}

	//Запрос к серверу для получения списка видео
	void Search(string search_text)
	{
		//Отсутствует интернет соединение
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			// With no network the request is skipped and the loading message is never shown.
			TextInfo.SetActive (true);
			TextInfo.transform.Find ("Text").GetComponent<Text> ().text = Localizator.GetTextValue ("msg_no_internet");
		} else {
			//Отчет
			AnalHelper.SendButtonEvent ("TRACK_SCREEN", "FIND_VIDEO");
			MessageReload.SetActive (true);
			// OnSearchDone receives the results, and the loading message stays up until it runs.
			youtubeapi.Search (search_text, 1, YoutubeAPIManager.YoutubeSearchOrderFilter.none, YoutubeAPIManager.YoutubeSafeSearchFilter.none, OnSearchDone);
		}
	}

	//Обработка результата
	void OnSearchDone(YoutubeData[] results)
	{
        // An empty array shows the no-results message and leaves the rows as they were.
        if (results.Length > 0)
        {
            TextInfo.SetActive(false);
            // Rows fill in order. With 3 results and 5 rows, rows 0–2 are filled and rows 3–4
            // hidden. Results beyond the row count are ignored.
            for (int i = 0; i < videoListUI.Length; i++)
            {
                if (i < results.Length)
                {
                    videoListUI[i].gameObject.SetActive(true);
                    //Заполняем список полученными из резул. поиска значнениями
                    videoListUI[i].SetInfo(results[i].snippet.title, results[i].snippet.channelTitle, results[i].id, results[i].snippet.thumbnails.defaultThumbnail.url);
                }
                else
                {
                    //Если видео меньше, чем элементов списка
                    videoListUI[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
			TextInfo.SetActive (true);
			TextInfo.transform.Find ("Text").GetComponent<Text> ().text = Localizator.GetTextValue ("msg_no_result");
		}          
        // Runs on both branches, ending the loading state either way.
        MessageReload.SetActive(false);
	}

    //Старт песни
	public void onClickSing()
	{
		SoundBar.Instance.PlayClick();
		Kul.SetBool("show", true);
		// The 1.5 second delay lets the curtain close before Sing runs. Invoke finds the method by
		// its name string, so renaming Sing breaks the call without a compile error.
		Invoke("Sing", 1.5f);
	}
	
	private void Sing()
	{
		ADS.Instance.Show("Game");
	}

    //Поиск по запросу
	public void onClickSearch()
	{
		SoundBar.Instance.PlayClick();
		// An empty field does nothing and keeps the previous query.
		if(SearchText.text.Length > 0)
		{
			Var.lastQuery = SearchText.text;
			Search(Var.lastQuery + " karaoke");
		}
	}

    //Назад
	public void onClickBtnBack()
	{
		SoundBar.Instance.PlayClick();
		Kul.SetBool("show", true);
		// Same curtain-then-delay pattern as onClickSing. The string must match onBtnBack.
		Invoke("onBtnBack", 1.5f);
	}

	private void onBtnBack()
	{
		ADS.Instance.ShowBack("Menu");
	}

	void LateUpdate()
	{
		// Treats the Cancel button the same as the on-screen back button.
		if (Input.GetButtonDown("Cancel")) {
			onClickBtnBack ();
		}
	}
}
