/*
 * Maps a text key and a language to a display string for a privacy-consent screen, using one
 * static nested dictionary that holds a table of texts per language. GetTextValue picks the
 * language itself: on its first call it reads Unity's Application.systemLanguage, stores the match
 * in the shared field activeLanguage and sets LanguageDefined, so later calls skip detection and
 * use whatever activeLanguage holds at that moment. GetTextValueForLanguage takes the language as
 * an argument and neither reads nor writes those two fields. Both look the key up in the chosen
 * table, fall back to the English table when the key is missing there, and return an empty string
 * when the lookup throws.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The class has no instance state, so the two static fields and the table are shared by every
/// caller for as long as the type stays loaded. If any dictionary initializer throws, for example
/// on a duplicate key, the type initializer fails and every later use of the class throws
/// TypeInitializationException.
/// </summary>
public static class PrivacyLocalizator
{
	/// <summary>
	/// Members are the keys of _localizedTexts, so each needs a distinct value and its own table
	/// there; the outer indexer runs before any English fallback, so a member without a table
	/// cannot borrow English texts. Members without an initializer count up from the previous one:
	/// English is 0, Russian 1 and so on, up to ChineeseSimplified at 11.
	/// </summary>
	public enum Language
	{
		/// <summary>
		/// English is 0, which is the default of activeLanguage and of any Language field left
		/// unset. Its table is the fallback for every missing key, so a key absent here yields an
		/// empty string in every language whose own table also lacks it.
		/// </summary>
		English,
		/// <summary>
		/// Russian is chosen for both Russian and Ukrainian system languages. Its table is one of
		/// seven that hold all nine keys: English, Russian, Spanish, Italian, Germany, Portuguese
		/// and French.
		/// </summary>
		Russian,
		/// <summary>
		/// No branch of the system-language chain in GetTextValue assigns Azerbaidjan, Hindi or
		/// Horvatski. Their tables are reached only through GetTextValueForLanguage or by assigning
		/// activeLanguage after detection has run.
		/// </summary>
		Azerbaidjan,
		Arabic, 
		Vengerski,
		Vietnam,
		Greek,
		/// <summary>
		/// Ivrit is chosen for SystemLanguage.Hebrew and Vengerski for SystemLanguage.Hungarian. In
		/// this class, the chain in GetTextValue is the only code that ties enum members to system
		/// languages.
		/// </summary>
		Ivrit,
		Indonesian,
		Spanish,
		Italian, 
		ChineeseSimplified,
		/// <summary>
		/// The explicit 31 sits one above Japan, which implicit counting brings to 30, so no two
		/// members share a value today. A member appended after Japan would also get 31, and
		/// putting a table for it in the initializer would add a second key equal to
		/// Language.ChineseTraditional, which throws ArgumentException when the type initializes.
		/// </summary>
		ChineseTraditional = 31,
		/// <summary>
		/// Korean = 12 restarts the count directly after ChineeseSimplified at 11, so Korean
		/// through Japan run from 12 to 30 without a gap.
		/// </summary>
		Korean = 12, 
		Latvian,
		Litva,
		/// <summary>
		/// Germany is chosen for SystemLanguage.German and Niderland for SystemLanguage.Dutch. The
		/// Germany table is one of the seven that carry the three extra keys for ads consent and
		/// the decline dialog.
		/// </summary>
		Germany,
		Niderland,
		Polish,
		Portuguese,
		Romanian,
		Serbian,
		Slovenia,
		Thai,
		Turkish,
		French, 
		Hindi,
		Horvatski,
		Czhech,
		Sweden,
		Estonian,
		/// <summary>
		/// At 30, Japan holds the highest value reached by implicit numbering; see
		/// ChineseTraditional before appending members.
		/// </summary>
		Japan
	}

   
	
	/// <summary>
	/// GetTextValue reads this field on every call. An assignment made before the first
	/// GetTextValue call is overwritten by system-language detection, because only that call sets
	/// LanguageDefined. An assignment made after it sticks, since nothing shown resets the flag.
	/// GetTextValueForLanguage ignores this field.
	/// </summary>
	public static Language activeLanguage = Language.English;
	/// <summary>
	/// Guards the one-time detection in GetTextValue. Once it is true it stays true, so a change of
	/// system language while the app runs is not picked up by later calls.
	/// </summary>
	static private bool LanguageDefined= false;
	
	/// <summary>
	/// Inner dictionary:
	/// key - text key
	/// value - text value
	/// </summary>
	private static Dictionary<Language, Dictionary<string, string>> _localizedTexts = new Dictionary<Language, Dictionary<string, string>>
	{
		{ Language.Russian    , new Dictionary<string, string>()
		{ 
            {"PrivacyPolicy.Loading", "Идет загрузка..."},
             
            {"PrivacyPolicy.PolicyText", "Я ознакомился с политикой конфиденциальности и принимаю ее условия"},
             
            {"PrivacyPolicy.LostIntenetConnection", "При первом запуске приложения необходимо согласиться с актуальными Правилами использования. Необходимо подключение к интернету."},
             
            {"PrivacyPolicy.PolicyButton", "Политика конфиденциальности"},
             
            {"PrivacyPolicy.CheckConnection", "Проверить подключение"},
             
            {"PrivacyPolicy.Apply", "Принять"},

            {"PrivacyPolicy.PersonalAds", "Разрешить показ персонализированной рекламы"},

            {"PrivacyPolicy.Denied.Window", "Предупреждение: Вы не сможете использовать приложение при отказе! Продолжить?"},
            {"PrivacyPolicy.Decline", "Отказаться"}
        }},

		{ Language.English    , new Dictionary<string, string>
		{ 
            {"PrivacyPolicy.Loading", "Loading..."},

            {"PrivacyPolicy.PolicyText", "I have read and accept the <i><b>privacy policy</b></i>"},

            {"PrivacyPolicy.LostIntenetConnection", "For the first start of application, you must accept the actual Terms of Use. Internet connection required"},

            {"PrivacyPolicy.PolicyButton", "Privacy Policy"},

            {"PrivacyPolicy.CheckConnection", "Check connection"},

            {"PrivacyPolicy.Apply", "Accept"},

            {"PrivacyPolicy.PersonalAds", "Allow personalized ads"},

            {"PrivacyPolicy.Denied.Window", "Warning: you will not be able to use the application if you decline! Continue?"},
            {"PrivacyPolicy.Decline", "Decline"}
        }},

		{ Language.Azerbaidjan, new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Gizlilik siyasətini oxudum və qəbul etdim" },

            { "PrivacyPolicy.LostIntenetConnection", "Tətbiqin ilk başlanğıcında faktiki İstifadə Şərtlərini qəbul etməlisiniz. İnternet bağlantısı tələb olunur" },

            { "PrivacyPolicy.CheckConnection", "Əlaqəni yoxlayın" },

            { "PrivacyPolicy.Apply", "Qəbul edin" },

            { "PrivacyPolicy.PolicyButton", "Gizlilik Siyasəti" },

            { "PrivacyPolicy.Loading", "Yüklənir..." }
        }},

        { Language.Arabic    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "لقد قرأت سياسة الخصوصية وأوافق عليها" },

            { "PrivacyPolicy.LostIntenetConnection", "لبدء أول تطبيق ، يجب عليك قبول شروط الاستخدام الفعلية. الاتصال بالإنترنت مطلوب" },

            { "PrivacyPolicy.CheckConnection", "تحقق من اتصال" },

            { "PrivacyPolicy.Apply", "تقبل" },

            { "PrivacyPolicy.PolicyButton", "سياسة الخصوصية" },

            { "PrivacyPolicy.Loading", "جار التحميل..." }
        }},

        { Language.Vengerski    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Elolvastam és elfogadom az adatvédelmi politikát" },

            { "PrivacyPolicy.LostIntenetConnection", "Az alkalmazás első elindításakor el kell fogadnia az aktuális Felhasználási feltételeket. Internetkapcsolat szükséges" },

            { "PrivacyPolicy.CheckConnection", "Ellenőriz a kapcsolatot" },

            { "PrivacyPolicy.Apply", "Elfogad" },

            { "PrivacyPolicy.PolicyButton", "Adatvédelmi Politika" },

            { "PrivacyPolicy.Loading", "Betöltés..." }
        }},

        { Language.Vietnam    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Tôi đã đọc và chấp nhận chính sách bảo mật" },

            { "PrivacyPolicy.LostIntenetConnection", "Trong lần khởi chạy ứng dụng đầu tiên, bạn phải chấp nhận Điều khoản sử dụng thực tế. Kết nối Internet là bắt buộc" },

            { "PrivacyPolicy.CheckConnection", "Kiểm tra kết nối" },

            { "PrivacyPolicy.Apply", "Chấp nhận" },

            { "PrivacyPolicy.PolicyButton", "Chính sách bảo mật" },

            { "PrivacyPolicy.Loading", "Đang tải..." }
        }},

        { Language.Greek    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Έχω διαβάσει και αποδέχομαι την πολιτική απορρήτου" },

            { "PrivacyPolicy.LostIntenetConnection", "Κατά την πρώτη εκκίνηση της εφαρμογής, πρέπει να αποδεχτείτε τους συγκεκριμένους Όρους Χρήσης. Απαιτείται σύνδεση στο Internet" },

            { "PrivacyPolicy.CheckConnection", "Ελέγξτε τη σύνδεση" },

            { "PrivacyPolicy.Apply", "Αποδέχομαι" },

            { "PrivacyPolicy.PolicyButton", "Πολιτική απορρήτου" },

            { "PrivacyPolicy.Loading", "Φόρτωση..." }
        }},

        { Language.Ivrit    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "קראתי וקבלתי את מדיניות הפרטיות" },

            { "PrivacyPolicy.LostIntenetConnection", "עבור ההתחלה הראשונה של היישום, עליך לקבל את תנאי השימוש בפועל. נדרש חיבור לאינטרנט" },

            { "PrivacyPolicy.CheckConnection", "בדוק את החיבור" },

            { "PrivacyPolicy.Apply", "לְהַסכִּים" },

            { "PrivacyPolicy.PolicyButton", "מדיניות הפרטיות" },

            { "PrivacyPolicy.Loading", "טוען..." }
        }},

        { Language.Indonesian    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Saya telah membaca dan menerima kebijakan privasi" },

            { "PrivacyPolicy.LostIntenetConnection", "Pada peluncuran aplikasi pertama, Anda harus menerima Persyaratan Penggunaan yang sebenarnya. Koneksi internet diperlukan" },

            { "PrivacyPolicy.CheckConnection", "Periksakan koneksi" },

            { "PrivacyPolicy.Apply", "Menerima" },

            { "PrivacyPolicy.PolicyButton", "Kebijakan Privasi" },

            { "PrivacyPolicy.Loading", "Sedang dimuat..." }
        }},

        { Language.Spanish    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "He leído y acepto la política de privacidad" },

            { "PrivacyPolicy.LostIntenetConnection", "Para el primer inicio de la aplicación, debe aceptar los Términos de uso reales. Se requiere conexión a internet." },

            { "PrivacyPolicy.CheckConnection", "Verificar la conexión" },

            { "PrivacyPolicy.Apply", "Aceptar" },

            { "PrivacyPolicy.PolicyButton", "Política de Privacidad" },

            { "PrivacyPolicy.Loading", "Cargando..." },

            { "PrivacyPolicy.PersonalAds", "Permitir los anuncios personalizados" },

            { "PrivacyPolicy.Denied.Window", "Aviso: ¡Si declinas, no podrás utilizar la aplicación! ¿Continuar?" },
            { "PrivacyPolicy.Decline", "Declinar" }
        }},

        { Language.Italian    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Ho letto e accetto l'informativa sulla privacy" },

            { "PrivacyPolicy.LostIntenetConnection", "Per il primo avvio dell'applicazione, è necessario accettare le condizioni d'uso effettive. Connessione Internet è richiesta." },

            { "PrivacyPolicy.CheckConnection", "Controllare la connessione" },

            { "PrivacyPolicy.Apply", "Accettare" },

            { "PrivacyPolicy.PolicyButton", "Politica di Riservatezza" },

            { "PrivacyPolicy.Loading", "Caricamento..." },

            { "PrivacyPolicy.PersonalAds", "Consentire annunci personalizzati" },

            { "PrivacyPolicy.Denied.Window", "Attenzione: non potrai utilizzare l'applicazione se rifiuti! Continuare?" },
            { "PrivacyPolicy.Decline", "Rifiutare" }
        }},

        { Language.ChineseTraditional    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "我已閱讀並接受隱私政策" },

            { "PrivacyPolicy.LostIntenetConnection", "在第一次申請開始時，您必須接受實際的使用條款。 需要互聯網連接" },

            { "PrivacyPolicy.CheckConnection", "檢查連接" },

            { "PrivacyPolicy.Apply", "接受" },

            { "PrivacyPolicy.PolicyButton", "私隱政策" },

            { "PrivacyPolicy.Loading", "載入中..." }
        }},

        { Language.ChineeseSimplified    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "我已阅读并接受隐私政策" },

            { "PrivacyPolicy.LostIntenetConnection", "在第一次申请开始时，您必须接受实际的使用条款。 需要互联网连接" },

            { "PrivacyPolicy.CheckConnection", "检查连接" },

            { "PrivacyPolicy.Apply", "接受" },

            { "PrivacyPolicy.PolicyButton", "私隐政策" },

            { "PrivacyPolicy.Loading", "载入中..." }
        }},

        { Language.Korean    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "개인 정보 취급 방침을 읽고 동의합니다." },

            { "PrivacyPolicy.LostIntenetConnection", "처음으로 응용 프로그램을 시작하려면 실제 이용 약관에 동의해야합니다. 인터넷 연결 필요" },

            { "PrivacyPolicy.CheckConnection", "인터넷 연결 확인" },

            { "PrivacyPolicy.Apply", "동의" },

            { "PrivacyPolicy.PolicyButton", "개인 정보 정책" },

            { "PrivacyPolicy.Loading", "로드 중..." }
        }},

        { Language.Latvian    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Esmu izlasījis un piekrītu konfidencialitātes politikai" },

            { "PrivacyPolicy.LostIntenetConnection", "Lai sāktu pieteikumu pirmo reizi, jums ir jāpieņem faktiskie lietošanas noteikumi. " },

            { "PrivacyPolicy.CheckConnection", "Pārbaudiet savienojumu" },

            { "PrivacyPolicy.Apply", "Pieņemt" },

            { "PrivacyPolicy.PolicyButton", "Konfidencialitātes Politika" },

            { "PrivacyPolicy.Loading", "Ielādējas..." }
        }},

        { Language.Litva    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Aš perskaičiau ir priėmiau privatumo politiką" },

            { "PrivacyPolicy.LostIntenetConnection", "Norėdami pradėti programą pirmą kartą, turite priimti faktines naudojimo sąlygas. Reikalingas internetas" },

            { "PrivacyPolicy.CheckConnection", "Patikrinti ryšį" },

            { "PrivacyPolicy.Apply", "Priimti" },

            { "PrivacyPolicy.PolicyButton", "Privatumo politika" },

            { "PrivacyPolicy.Loading", "Kraunasi..." }
        }},

        { Language.Germany    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Ich habe die Datenschutzerklärung gelesen und akzeptiere sie" },

            { "PrivacyPolicy.LostIntenetConnection", "Für den ersten Start der Anwendung müssen Sie die aktuellen Nutzungsbedingungen akzeptieren. Internetverbindung erforderlich" },

            { "PrivacyPolicy.CheckConnection", "Verbindung prüfen" },

            { "PrivacyPolicy.Apply", "Akzeptieren" },

            { "PrivacyPolicy.PolicyButton", "Datenschutzbestimmungen" },

            { "PrivacyPolicy.Loading", "Wird geladen..." },

            { "PrivacyPolicy.PersonalAds", "Personalisierte Anzeigen zulassen" },

            { "PrivacyPolicy.Denied.Window", "Warnung: Sie können die Anwendung nicht verwenden, wenn Sie dies ablehnen. Fahren Sie fort?" },
            { "PrivacyPolicy.Decline", "Ablehnen" }
        }},

        { Language.Niderland    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Ik heb gelezen en accepteer de privacybeleid" },

            { "PrivacyPolicy.LostIntenetConnection", "Voor de eerste start van de aanvraag moet u de eigenlijke gebruiksvoorwaarden accepteren. Internetverbinding vereist" },

            { "PrivacyPolicy.CheckConnection", "Controleren de internetverbinding" },

            { "PrivacyPolicy.Apply", "Accepteren" },

            { "PrivacyPolicy.PolicyButton", "Privacybeleid" },

            { "PrivacyPolicy.Loading", "Bezig met laden..." }
        }},

        { Language.Polish    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Przeczytałem i akceptuję politykę prywatności" },

            { "PrivacyPolicy.LostIntenetConnection", "Przy pierwszym uruchomieniu aplikacji należy zaakceptować aktualne warunki użytkowania. Wymagane połączenie internetowe" },

            { "PrivacyPolicy.CheckConnection", "Sprawdzać połączenie" },

            { "PrivacyPolicy.Apply", "Zaakceptować" },

            { "PrivacyPolicy.PolicyButton", "Polityka prywatności" },

            { "PrivacyPolicy.Loading", "Ładuję..." }
        }},

        { Language.Portuguese    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Eu li e aceito a política de privacidade" },

            { "PrivacyPolicy.LostIntenetConnection", "Para o primeiro início de aplicação, você deve aceitar os Condições de Utilização actuais. Ligação a Internet necessária" },

            { "PrivacyPolicy.CheckConnection", "Verificar a ligação" },

            { "PrivacyPolicy.Apply", "Aceitar" },

            { "PrivacyPolicy.PolicyButton", "Política de privacidade" },

            { "PrivacyPolicy.Loading", "Carregando..." },

            { "PrivacyPolicy.PersonalAds", "Permitir anúncios personalizados" },

            { "PrivacyPolicy.Denied.Window", "Aviso: você não poderá usar o aplicativo se declinar! Continuar?" },
            { "PrivacyPolicy.Decline", "Declinar" }
        }},

        { Language.Romanian    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Am citit și accept politica de confidențialitate" },

            { "PrivacyPolicy.LostIntenetConnection", "La prima pornire a aplicației, trebuie să acceptați Condiţiile de Utilizare actuali. Este necesară conexiunea la Internet" },

            { "PrivacyPolicy.CheckConnection", "Verifica conexiunea" },

            { "PrivacyPolicy.Apply", "Accepta" },

            { "PrivacyPolicy.PolicyButton", "Politica de confidențialitate" },

            { "PrivacyPolicy.Loading", "Se incarca..." }
        }},

        { Language.Serbian    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Прочитао сам и прихватам политику приватности" },

            { "PrivacyPolicy.LostIntenetConnection", "За први почетак апликације морате прихватити стварне услове коришћења. Потребна је интернет веза" },

            { "PrivacyPolicy.CheckConnection", "Проверити интернет везу" },

            { "PrivacyPolicy.Apply", "Прихватити" },

            { "PrivacyPolicy.PolicyButton", "Политика приватности" },

            { "PrivacyPolicy.Loading", "Учитавање..." }
        }},

        { Language.Slovenia    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Prečítal som si a prijímam zásady ochrany osobných údajov" },

            { "PrivacyPolicy.LostIntenetConnection", "Pri prvom spustení aplikácie musíte akceptovať skutočné podmienky používania. Vyžaduje sa internetové pripojenie" },

            { "PrivacyPolicy.CheckConnection", "Skontrolovať pripojenie k internetu" },

            { "PrivacyPolicy.Apply", "Akceptovať" },

            { "PrivacyPolicy.PolicyButton", "Zásady ochrany osobných údajov" },

            { "PrivacyPolicy.Loading", "Načítava..." }
        }},

        { Language.Thai    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "ฉันได้อ่านและยอมรับนโยบายความเป็นส่วนตัวแล้ว" },

            { "PrivacyPolicy.LostIntenetConnection", "สำหรับการเริ่มต้นใช้งานครั้งแรกคุณต้องยอมรับข้อกำหนดในการให้บริการที่แท้จริง. ต้องการการเชื่อมต่ออินเทอร์เน็ต" },

            { "PrivacyPolicy.CheckConnection", "ตรวจสอบการเชื่อมต่อ" },

            { "PrivacyPolicy.Apply", "ยอมรับ" },

            { "PrivacyPolicy.PolicyButton", "นโยบายส่วนบุคคล" },

            { "PrivacyPolicy.Loading", "กำลังโหลด..." }
        }},

        { Language.Turkish    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Gizlilik politikasını okudum ve kabul ediyorum" },

            { "PrivacyPolicy.LostIntenetConnection", "Uygulamanın ilk başlangıcı için, gerçek Kullanım Şartlarını kabul etmelisiniz. Internet bağlantısı gerekli" },

            { "PrivacyPolicy.CheckConnection", "İnternet bağlantısını kontrol et" },

            { "PrivacyPolicy.Apply", "Kabul etmek" },

            { "PrivacyPolicy.PolicyButton", "Gizlilik Politikası" },

            { "PrivacyPolicy.Loading", "Yükleniyor..." }
        }},

        { Language.French    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "J'ai lu et accepté la Politique de confidentialité" },

            { "PrivacyPolicy.LostIntenetConnection", "Pour le premier démarrage de l'application, vous devez accepter les Conditions d'utilisation réelles. Connexion Internet requise" },

            { "PrivacyPolicy.CheckConnection", "Vérifier la connexion internet" },

            { "PrivacyPolicy.Apply", "Accepter" },

            { "PrivacyPolicy.PolicyButton", "Politique de Confidentialité" },

            { "PrivacyPolicy.Loading", "Chargement..." },

            { "PrivacyPolicy.PersonalAds", "Autoriser des annonces personnalisées" },

            { "PrivacyPolicy.Denied.Window", "Attention: Si vous déclinez, vous ne pourrez pas utiliser l'application! Continuer?" },
            { "PrivacyPolicy.Decline", "Décliner" }
        }},

        { Language.Hindi    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "मैंने गोपनियता की नीति पढ़ कर स्वीकृत कर लिया है" },

            { "PrivacyPolicy.LostIntenetConnection", "आवेदन की पहली शुरुआत पर, आपको उपयोग की वास्तविक शर्तों को स्वीकार करना होगा। इंटरनेट कनेक्शन की आवश्यकता है" },

            { "PrivacyPolicy.CheckConnection", "कनेक्शन की जांच करने के लिए" },

            { "PrivacyPolicy.Apply", "स्वीकार करना" },

            { "PrivacyPolicy.PolicyButton", "गोपनीयता नीति" },

            { "PrivacyPolicy.Loading", "लोड हो रहा है..." }
        }},

        { Language.Horvatski    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Pročitao sam i prihvaćam pravila o privatnosti" },

            { "PrivacyPolicy.LostIntenetConnection", "Pri prvom pokretanju aplikacije morate prihvatiti stvarne Uvjeti Korištenja. Potrebna je internetska veza" },

            { "PrivacyPolicy.CheckConnection", "Provjeriti vezu" },

            { "PrivacyPolicy.Apply", "Prihvatiti" },

            { "PrivacyPolicy.PolicyButton", "Pravila o privatnosti" },

            { "PrivacyPolicy.Loading", "Učitava..." }
        }},

        { Language.Czhech    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Přečetl(a) jsem a přijímám Dohodu o ochraně osobních údajů" },

            { "PrivacyPolicy.LostIntenetConnection", "Po instalaci a prvním spuštění aplikace budete muset odsouhlasit Podmínky použití. Vyžaduje internetové připojení" },

            { "PrivacyPolicy.CheckConnection", "Zkontrolujte připojení" },

            { "PrivacyPolicy.Apply", "Příjmout" },

            { "PrivacyPolicy.PolicyButton", "Dohoda o ochraně osobních údajů" },

            { "PrivacyPolicy.Loading", "Načítání..." }
        }},

        { Language.Sweden    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Jag har läst och accepterat integritetsskyddspolicy" },

            { "PrivacyPolicy.LostIntenetConnection", "För den första starten av app måste du acceptera de faktiska Användarvillkoren. Internetanslutning krävs" },

            { "PrivacyPolicy.CheckConnection", "Kontrollera anslutningen" },

            { "PrivacyPolicy.Apply", "Acceptera" },

            { "PrivacyPolicy.PolicyButton", "Integritetsskyddspolicy" },

            { "PrivacyPolicy.Loading", "Laddas..." }
        }},

        { Language.Estonian    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "Olen lugenud ja nõustun privaatsuspoliitikat" },

            { "PrivacyPolicy.LostIntenetConnection", "Rakenduse esimesel käivitamisel peate nõustuma tegeliku Kasutamise Tingimusi. Interneti-ühendus on nõutav" },

            { "PrivacyPolicy.CheckConnection", "Kontrollima ühendust" },

            { "PrivacyPolicy.Apply", "Nõustuma" },

            { "PrivacyPolicy.PolicyButton", "Privaatsuspoliitika" },

            { "PrivacyPolicy.Loading", "Laadimine..." }
        }},

        { Language.Japan    , new Dictionary<string, string>
		{ 
            { "PrivacyPolicy.PolicyText", "私はプライバシーポリシーを読んで同意しました。" },

            { "PrivacyPolicy.LostIntenetConnection", "アプリの最初の起動時には、現在の使用条件に同意する必要があります。インターネット接続が必要です。" },

            { "PrivacyPolicy.CheckConnection", "接続の確認" },

            { "PrivacyPolicy.Apply", "同意" },

            { "PrivacyPolicy.PolicyButton", "プライバシーポリシー" },

            { "PrivacyPolicy.Loading", "読み込んでいます..." }
        }}
    };
    
    
    /// <summary>
    /// Returns localized text by passed key.
    /// </summary>
    public static string GetTextValue(string key)
	{
		// Only the first call pays for the comparison chain; every later call goes straight to the
		// table lookup.
		if (!LanguageDefined)
		{
            // Each branch reads Application.systemLanguage again and compares it with one
            // SystemLanguage value; the first match wins and the rest are skipped. Every branch
            // tests a different value, so the order of the branches does not change which language
            // is picked.
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                activeLanguage = Language.Russian;
            }
            else if (Application.systemLanguage == SystemLanguage.Afrikaans)
            {
                // Afrikaans, Basque, Belarusian, Bulgarian, Catalan, Danish, Faroese, Finnish,
                // Icelandic, Norwegian and Slovak each have an explicit English branch. These
                // branches give the same result as the final else, so pointing one of them at a
                // real table only means editing that branch.
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Arabic)
            {
                // Arabic, and Hebrew further down, select tables whose strings are in
                // right-to-left scripts. The strings are returned exactly as stored, with no
                // reordering.
                activeLanguage = Language.Arabic;
            }
            else if (Application.systemLanguage == SystemLanguage.Basque)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Belarusian)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Bulgarian)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Catalan)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                activeLanguage = Language.ChineseTraditional;
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                activeLanguage = Language.ChineeseSimplified;
            }
            else if (Application.systemLanguage == SystemLanguage.Czech)
            {
                activeLanguage = Language.Czhech;
            }
            else if (Application.systemLanguage == SystemLanguage.Danish)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Dutch)
            {
                activeLanguage = Language.Niderland;
            }
            else if (Application.systemLanguage == SystemLanguage.Estonian)
            {
                activeLanguage = Language.Estonian;
            }
            else if (Application.systemLanguage == SystemLanguage.Faroese)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Finnish)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.French)
            {
                activeLanguage = Language.French;
            }
            else if (Application.systemLanguage == SystemLanguage.German)
            {
                activeLanguage = Language.Germany;
            }
            else if (Application.systemLanguage == SystemLanguage.Greek)
            {
                activeLanguage = Language.Greek;
            }
            else if (Application.systemLanguage == SystemLanguage.Hebrew)
            {
                activeLanguage = Language.Ivrit;
            }
            else if (Application.systemLanguage == SystemLanguage.Hungarian)
            {
                activeLanguage = Language.Vengerski;
            }
            else if (Application.systemLanguage == SystemLanguage.Icelandic)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Indonesian)
            {
                activeLanguage = Language.Indonesian;
            }
            else if (Application.systemLanguage == SystemLanguage.Italian)
            {
                activeLanguage = Language.Italian;
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                activeLanguage = Language.Japan;
            }
            else if (Application.systemLanguage == SystemLanguage.Korean)
            {
                activeLanguage = Language.Korean;
            }
            else if (Application.systemLanguage == SystemLanguage.Latvian)
            {
                activeLanguage = Language.Latvian;
            }
            else if (Application.systemLanguage == SystemLanguage.Lithuanian)
            {
                activeLanguage = Language.Litva;
            }
            else if (Application.systemLanguage == SystemLanguage.Norwegian)
            {
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Polish)
            {
                activeLanguage = Language.Polish;
            }
            else if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                activeLanguage = Language.Portuguese;
            }
            else if (Application.systemLanguage == SystemLanguage.Romanian)
            {
                activeLanguage = Language.Romanian;
            }
            else if (Application.systemLanguage == SystemLanguage.SerboCroatian)
            {
                // SerboCroatian selects the Serbian table, whose texts are in Cyrillic, rather
                // than Horvatski, so detection never picks the Horvatski table.
                activeLanguage = Language.Serbian;
            }
            else if (Application.systemLanguage == SystemLanguage.Slovak)
            {
                // Slovak falls to English here, while Slovenian selects the Slovenia table in the
                // next branch.
                activeLanguage = Language.English;
            }
            else if (Application.systemLanguage == SystemLanguage.Slovenian)
            {
                activeLanguage = Language.Slovenia;
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                activeLanguage = Language.Spanish;
            }
            else if (Application.systemLanguage == SystemLanguage.Swedish)
            {
                activeLanguage = Language.Sweden;
            }
            else if (Application.systemLanguage == SystemLanguage.Thai)
            {
                activeLanguage = Language.Thai;
            }
            else if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                activeLanguage = Language.Turkish;
            }
            else if (Application.systemLanguage == SystemLanguage.Ukrainian)
            {
                // Ukrainian selects the Russian table, so those devices get Russian texts,
                // including the three extra keys that only the full tables carry.
                activeLanguage = Language.Russian;
            }
            else if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                activeLanguage = Language.Vietnam;
            }
            else
            {
                // Any system language without a branch ends here on English, including
                // SystemLanguage.Unknown and the generic SystemLanguage.Chinese.
                activeLanguage = Language.English;
            }    
            
			// The flag is set after every branch has run, so each later call keeps whatever
			// activeLanguage then holds, including values that other code assigns to the public
			// field.
			LanguageDefined = true;
		}

		// The variable starts empty because the catch path leaves it unassigned, so a failed
		// lookup returns an empty string rather than null.
		string value = string.Empty;

		// A key that the language's table lacks is taken from the English table: most tables hold
		// only six keys, so for example Korean with "PrivacyPolicy.Decline" returns "Decline".
		// The indexer throws KeyNotFoundException when the language has no table or English lacks
		// the key too, and ArgumentNullException for a null key. The catch turns these into an
		// empty result.
		try
		{
			// TryGetValue checks the active table first, so the English indexer runs only on a
			// miss. With activeLanguage set to English, a missing key is looked up twice in the
			// same table and then throws.
			value = _localizedTexts[activeLanguage].TryGetValue(key, out string text) ? text : _localizedTexts[Language.English][key];
		}
		catch (Exception ex)
		{
			// Only the stack trace is logged, not the message or the key, so the log shows where
			// the failure happened but not which key was requested. A missing key therefore never
			// reaches the caller as an exception.
			Debug.Log(ex.StackTrace);
		}

		// Callers cannot tell a failed lookup from a stored empty value, since both come back as
		// an empty string; no stored value in these tables is empty.
		return value;
	}
    


    /// <summary>
    /// Returns localized text by passed key.
    /// </summary>
    public static string GetTextValueForLanguage(string key, Language lang)
    {

        // The default is empty, as in GetTextValue. lang is used as given, with no detection and
        // no change to activeLanguage or LanguageDefined, so this method behaves the same before
        // and after the first GetTextValue call.
        string value = string.Empty;

        // The same rule as GetTextValue applies here: a key missing from the table comes from
        // English; a missing language table, a key English lacks too or a null key gives "".
        try
        {
            // Example: with lang Thai and key "PrivacyPolicy.Denied.Window", the six-key Thai
            // table misses, so the English warning text is returned. A value cast from an integer
            // with no member, such as (Language)40, has no table and gives an empty string.
            value = _localizedTexts[lang].TryGetValue(key, out string text) ? text : _localizedTexts[Language.English][key];
        }
        catch (Exception ex)
        {
            // Debug.Log writes at normal log level, not as a warning or error, so a failed lookup
            // does not show up among the console's errors.
            Debug.Log(ex.StackTrace);
        }

        // The table text is returned unchanged; markup such as the <i><b> tags in the English
        // policy text is passed through for the display component to interpret.
        return value;
    }


}
