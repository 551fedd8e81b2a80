/*
 * Holds the game's on-screen strings and two localized sprites, keyed first by Language and then
 * by a string key, and returns the entry for the static activeLanguage. Lookups never throw: a
 * missing language or key is logged and gives an empty string or null. The sprite table is filled
 * by Resources.Load calls when the class's static fields initialize, before its first use.
 * Switching activeLanguage later only chooses between sprites that are already loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localizator{
	/// <summary>
	/// Each member is a key of both tables below, so adding a language means adding a matching text
	/// table and a matching sprite table.
	/// </summary>
	public enum Language
	{
		ENG,
		RUS
	}

	/// <summary>
	/// ENG is the first enum member with value 0, so lookups use English until something assigns
	/// this field.
	/// </summary>
	public static Language activeLanguage;

	#region dictionaries
	/// <summary>
	/// The Russian and English tables are meant to hold the same keys, and a key present in only
	/// one returns an empty string in the other. GameUI builds result keys from random indices, so
	/// result1_0 to result1_1, result2_0 to result2_3, result3_0 to result3_5 and result4 must all
	/// be present. A \n inside a value breaks a button label onto two lines. The rule keys are not
	/// contiguous, and a caller asking for an absent one gets an empty string.
	/// </summary>
	private static Dictionary<Language, Dictionary<string, string>> _localizedTexts = new Dictionary<Language, Dictionary<string, string>>
	{
		{
			Language.RUS,
			new Dictionary<string, string>
			{
				{ "start", "СТАРТ"},
				{ "more", "БОЛЬШЕ ИГР"},
				{ "top", "ТОП"},
				{ "group", "ГРУППА"},
				{ "store", "МАГАЗИН"},
				{ "btn_mic", "РЕДАКТОР\nМИКРОФОНА"},
				{ "btn_top", "СПИСОК\nЛИДЕРОВ"},
				{ "btn_ef", "ЗВУКОВЫЕ\nЭФФЕКТЫ"},
				{ "btn_ad", "ЗАПИСАННЫЕ\nТРЕКИ"},
				{ "btn_go", "НА СЦЕНУ!"},
				{ "points", "очков"},
				{ "msg_mic", "Необходимо открыть предыдущий микрофон!"},
				{ "msg_rec", "Сначала включи трек!"},
				{ "msg_no_result", "По запросу ничего не найдено, попробуйте другой вариант"},
				{ "msg_no_internet", "Подключение к интернету отсутствует. Восстановите связь."},
				{ "msg_no_mic", "Нет доступа к микрофону"},
				{ "detail", "АНАЛИЗ ГОЛОСА"},
				{ "detail0", "ИНТОНАЦИЯ"},
				{ "detail1", "ТЕМБР"},
				{ "detail2", "ГОЛОС"},
				{ "detail3", "СТИЛЬ"},
				{ "detail4", "ИМПРОВИЗАЦИЯ"},
				{ "ads_mic", "Смотреть рекламу, чтобы открыть микрофон?"},
				{ "ads_open", "Смотреть рекламу, чтобы открыть?"},
				{ "ads_track", "Смотреть рекламу, чтобы открыть трек?"},
				{ "ads_double", "Смотреть рекламу, чтобы удвоить результат?"},
				{ "yes", "ДА"},
				{ "no", "НЕТ"},
				{ "dial_delete_track","Удалить вашу запись - "},
				{ "text_rating", "Отличный результат, 5 звезд тебе!\nРасскажи в отзывах о своих любимых треках!"},
				{ "cancel", "ОТМЕНА"},
				{ "rating", "ОЦЕНИТЬ" },
				{ "later", "ПОЗЖЕ" },
				{ "restart", "ЗАНОВО" },
				{ "save", "СОХРАНИТЬ" },
				{ "record", "ЗАПИСЬ" },
				{ "file_name", "Имя файла:" },
				{ "file_name_hint", "Введите текст..." },
				{ "connecting_error", "Не удалось соединиться с сервером, попробуйте позже" },
				{ "connecting_no_load", "Реклама загружается, попробуйте позже" },
				{ "share", "Мой результат в #КараокеГолосСимулятор #Normevo Скачать - https://download.example/a" },
				{ "shareOS", "Мой результат в #КараокеГолосСимулятор #Normevo Скачать - https://download.example/a" },
				{ "title_share", "Расскажи друзьям в - "},				
				{ "result1_0", "Стоит немного порепетировать"},
				{ "result1_1", "Попробуйте ещё разок"},
				{ "result2_0", "Неплохо"},
				{ "result2_1", "Попробуй другой трек"},
				{ "result2_2", "Все Супер"},
				{ "result2_3", "Вы можете и лучше!"},
				{ "result3_0", "Отличный результат"},
				{ "result3_1", "Вы великолепны"},
				{ "result3_2", "Все Супер"},
				{ "result3_3", "Это шедевр!"},
				{ "result3_4", "Лучше и быть не может!"},
				{ "result3_5", "Вы звезда!"},
				{ "result4", "Царь во дворце!"},
				{ "rule1_0", "Здесь ты сможешь выбрать себе микрофон"},
				{ "rule1_2", "Здесь ты увидишь свой рейтинг!"},
				{ "rule1_3", "Сохраненные записи будут храниться здесь"},
				{ "rule1_4", "Нажми, чтобы начать выступление!"},
				{ "rule2_0", "Попробуй найти любимую песню!"},
				{ "rule3_1", "Нажми, чтобы запустить караоке!"},
				{ "rule3_3", "Нажми, чтобы начать запись"},
				{ "rule3_6", "Нажми Сохранить, чтобы увидеть результат выступления"},
				{ "rule4_0", "Чем больше ты поешь, тем больше очков получаешь!"},
				{ "rule4_1", "Здесь ты можешь прослушать результат"},
				{ "rule4_2", "Сохранить трек в галерею и поделиться достижениями с друзьями"},
				{ "rule4_3", "Тут ты увидишь подробный результат исполнения"},
				{ "rule4_4", "Продолжай петь свои любимые песни и зарабатывать баллы!"},
				{ "gallery_empty", "В твоей галерее пока нет сохраненных треков" },
				{ "ask_comment", "Будем рады получить ваш комментарий:" },
				{ "search", "ПОИСК" },
				{ "loading", "ЗАГРУЗКА" },
				{ "send", "ОТПРАВИТЬ" },
				{ "end", "ЗАВЕРШИТЬ" },
				{ "button_restore", "восстановить покупки" },
				{ "sing", "петь" },
				{"noload", "Не удалось загрузить трек" },
				{"noload_reset", "Вернуться к поиску"},
				{"noload_back", "Попробовать ещё раз"},
				{"option", "НАСТРОЙКИ"}
			}
		},
		{
			Language.ENG,
			new Dictionary<string, string>
			{
				{ "start", "START"},
				{ "more", "MORE GAMES"},
				{ "top", "TOP"},
				{ "group", "GROUP"},
				{ "store", "STORE"},
				{ "btn_mic", "MICROPHONE\nEDITOR"},
				{ "btn_top", "LEADER\nBOARD"},
				{ "btn_ef", "SOUND\nEFFECTS"},
				{ "btn_ad", "RECORDED\nTRACKS"},
				{ "btn_go", "APPEAR ON THE STAGE!"},
				{ "points", "points"},
				{ "msg_mic", "You need to open the previous microphone!"},
				{ "msg_rec", "First turn on track!"},
				{ "msg_no_result", "No results found for your query, try another option"},
				{ "msg_no_internet", "There is no internet connection. Restore the connection."},
				{ "msg_no_mic", "Can not access microphone"},
				{ "detail", "VOICE ANALYSIS"},
				{ "detail0", "INTONATION"},
				{ "detail1", "TIMBRE"},
				{ "detail2", "VOICE"},
				{ "detail3", "STYLE"},
				{ "detail4", "IMPROVISATION"},
				{ "ads_mic", "Watch ads to open microphone?"},
				{ "ads_open", "Watch ads to open?"},
				{ "ads_track", "Watch ads to open track?"},
				{ "ads_double", "Watch ads to get double points?"},
				{ "yes", "YES"},
				{ "no", "NO"},
				{ "dial_delete_track","Delete your track - "},
				{ "text_rating", "Excellent result, 5 stars are yours!\nTell us in your reviews about your favorite tracks!"},
				{ "cancel", "CANCEL"},
				{ "rating", "RATING" },
				{ "later", "LATER" },
				{ "restart", "RESTART" },
				{ "save", "SAVE" },
				{ "record", "RECORD" },
				{ "file_name", "File name:" },
				{ "file_name_hint", "Enter text..." },
				{ "connecting_error", "Could not connect to the server, try again later" },
				{ "connecting_no_load", "Advertising is loading, please try again later" },
				{ "share", "My result #KaraokeVoiceSimulator #Normevo Download - https://download.example/b" },
				{ "shareOS", "My result #KaraokeVoiceSimulator #Normevo Download - https://download.example/c" },
				{ "title_share", "Tell your friends in - "},				
				{ "result1_0", "It is necessary to practice a little"},
				{ "result1_1", "Try it one more time"},
				{ "result2_0", "Not bad"},
				{ "result2_1", "Try another track"},
				{ "result2_2", "All the Great"},
				{ "result2_3", "You can do better!"},
				{ "result3_0", "Excellent result"},
				{ "result3_1", "You are awesome"},
				{ "result3_2", "All the Great"},
				{ "result3_3", "It is a masterpiece!"},
				{ "result3_4", "It could not be better!"},
				{ "result3_5", "You are a star!"},
				{ "result4", "The King in the Palace!"},
				{ "rule1_0", "Here you can choose your microphone"},
				{ "rule1_2", "Here you will see your rating!"},
				{ "rule1_3", "Saved recordings will be kept here"},
				{ "rule1_4", "Click to start your performance!"},
				{ "rule2_0", "Try to find your favorite song!"},
				{ "rule3_1", "Click to start karaoke"},
				{ "rule3_3", "Click to start recording"},
				{ "rule3_6", "Click Save to see the result of the performance"},
				{ "rule4_0", "The more you sing, the more points you get!"},
				{ "rule4_1", "Here you can listen to the result"},
				{ "rule4_2", "Save the track to the gallery and share your points with friends"},
				{ "rule4_3", "Here you will see the detailed result of perfomance"},
				{ "rule4_4", "Continue singing your favorite songs and get points!"},
				{ "gallery_empty", "There are no saved tracks in your gallery yet" },
				{ "ask_comment", "We will be glad to receive your comment:" },
				{ "search", "SEARCH" },
				{ "loading", "LOADING" },
				{ "send", "SEND" },
				{ "end", "COMPLETE" },
				{ "button_restore", "restore purchases" },
				{ "sing", "sing" },
				{"noload", "Could not load track" },
				{"noload_reset", "Back to search" },
				{"noload_back", "Try again" },
				{"option", "OPTIONS"}
			}
		}
	};

	/// <summary>
	/// Resources.Load searches Resources folders by path without extension and returns null for a
	/// missing asset. That null is stored as a normal entry, so GetSpriteValue returns it without
	/// logging anything.
	/// </summary>
	private static Dictionary<Language, Dictionary<string, Sprite>> _localizedSprites = new Dictionary<Language, Dictionary<string, Sprite>>
	{	
		{
			Language.RUS,
			new Dictionary<string, Sprite>
			{
				{"button_start", Resources.Load<Sprite>("Sprites/button_start_ru")},
				{"more_games_btn", Resources.Load<Sprite>("Image/btn_more_games_ru")},
			}
		},

		{
			Language.ENG,
			new Dictionary<string, Sprite>
			{
				{"button_start", Resources.Load<Sprite>("Sprites/button_start_en")},
				{"more_games_btn", Resources.Load<Sprite>("Image/btn_more_games")},
			}
		}
	};
	#endregion

	public static string GetTextValue(string key)
	{
		// Stays empty when either lookup fails, so callers always get a non-null string.
		string value = string.Empty;
		try
		{
			// Two dictionary lookups: the outer one picks the language table and the inner one the
			// text. Either one throws KeyNotFoundException for an absent key, and a null key
			// throws as well.
			value = _localizedTexts[activeLanguage][key];
		}
		catch (System.Exception e)
		{
			// Only the stack trace is logged, not the key, so finding a missing entry means
			// reading the calling site from the trace.
			Debug.Log(e.StackTrace);
		}
		
		return value;
	}

	public static Sprite GetSpriteValue(string key)
	{
		try
		{
			// Returns null, not an empty value, when the language or key is absent, so callers
			// assigning the result to an Image should be ready for a blank sprite.
			return _localizedSprites[activeLanguage][key];
		}
		catch (System.Exception e)
		{
			Debug.Log(e.StackTrace);
			return null;
		}
	}
}
