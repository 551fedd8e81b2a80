// The host's part of the start: builds each scene that the scripts load, with the real components
// and their fields set as the scene would set them. Art is blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Each Build method fills one scene when Host loads the name it was registered under. Objects are
/// added in creation order, which is the order that Player.Find counts for "Name#N". Buttons are
/// wired by listeners added here.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the names the scripts pass to SceneManager.LoadScene and ADS.ShowBack, such as
    /// "Menu" from GalleryUI and "Result" from DetailUI. Player.Begin opens "Start" once they are
    /// registered.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Start", BuildStart);
        Host.RegisterScene("Menu", BuildMenu);
        Host.RegisterScene("Mic", BuildMic);
        Host.RegisterScene("Track", BuildTrack);
        Host.RegisterScene("Game", BuildGame);
        Host.RegisterScene("Result", BuildResult);
        Host.RegisterScene("Gallery", BuildGallery);
        Host.RegisterScene("Detail", BuildDetail);
    }

    /// <summary>
    /// Objects built inactive (track rows, loading panels, dialogs) stay out of Player.Find and the
    /// show listing until something switches them on. The parent is set before the active flag.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string key = null)
    {
        GameObject go = Go(name, parent);
        Text text = go.AddComponent<Text>();
        if (key != null) go.AddComponent<LocalizedText>().key = key;
        return text;
    }

    /// <summary>
    /// A Button on an Image, wired to onClick. A key adds a child label named "Text", so many
    /// scenes hold several objects called Text and need "Text#N" to pick one.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, Action onClick, string key = null)
    {
        GameObject go = Go(name, parent);
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddListener(onClick);
        if (key != null) Label("Text", go, key);
        return go;
    }

    static Sprite Art(string name) => Resources.Load<Sprite>(name);

    static Sprite[] MicArt() => new[] { Art("mic0"), Art("mic1"), Art("mic2"), Art("mic3"), Art("mic4") };

    /// <summary>
    /// Every screen gets a root "Kul" animator as its UI's Kul. Back handlers such as DetailUI's
    /// and GalleryUI's set its "show" bool and load the next scene 1.5 seconds later.
    /// </summary>
    static Animator Curtain() => Go("Kul").AddComponent<Animator>();

    /// <summary>
    /// The zero scale keeps the object out of Player's show listing, though it stays active and
    /// findable. Its Animator is disabled and it carries one label, named "text" by default;
    /// callers add the tutorial script.
    /// </summary>
    static GameObject Hidden(string name, string textName = "text")
    {
        GameObject go = Go(name);
        go.transform.localScale = new Vector3(0, 0, 0);
        go.AddComponent<Animator>().enabled = false;
        Label(textName, go);
        return go;
    }

    /// <summary>
    /// The box is its own button: tapping it calls onClickMessage on the Snackbox just added.
    /// ADS.ShowVideoAds finds this object by type to show its connecting message.
    /// </summary>
    static void Snackbox()
    {
        GameObject box = Go("Snackbox");
        box.AddComponent<Animator>().enabled = false;
        Snackbox snackbox = box.AddComponent<Snackbox>();
        Label("Text", box);
        box.AddComponent<Button>().onClick.AddListener(snackbox.onClickMessage);
    }

    /// <summary>
    /// Both buttons end in RatingUI destroying this dialog object together with its children.
    /// </summary>
    static GameObject RatingDialog()
    {
        GameObject dial = Host.Prefab("DialRating");
        RatingUI rating = dial.AddComponent<RatingUI>();
        Label("Text", dial, "text_rating");
        Btn("BtnRate", dial, rating.onClickRate, "rating");
        Btn("BtnLater", dial, rating.onClickLater, "later");
        return dial;
    }

    /// <summary>
    /// dust carries the game-wide components. ADS keeps only its first instance, since a later
    /// Awake returns early and that instance's Start then does nothing, so rebuilding Start adds a
    /// dust whose ADS stays idle.
    /// </summary>
    static void BuildStart()
    {
        GameObject dust = Go("dust");
        dust.AddComponent<Var>();
        SoundBar soundBar = dust.AddComponent<SoundBar>();
        // SoundBar gets two separate AudioSources, one for Click and one for MyAudio.
        soundBar.Click = dust.AddComponent<AudioSource>();
        soundBar.MyAudio = dust.AddComponent<AudioSource>();
        dust.AddComponent<ADS>();
        dust.AddComponent<IAP>();

        GameObject store = Host.Prefab("PanelStore");
        StoreUI storeUI = store.AddComponent<StoreUI>();
        // Three slots each: index i pairs the Name, Price and Detail labels of one store item.
        storeUI.Name = new Text[3];
        storeUI.Price = new Text[3];
        storeUI.Detail = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            storeUI.Name[i] = Label("Name" + i, store);
            storeUI.Price[i] = Label("Price" + i, store);
            storeUI.Detail[i] = Label("Detail" + i, store);
        }
        Btn("BtnBuyNoAds", store, storeUI.BuyNoAds);
        Btn("BtnBuyContent", store, storeUI.BuyUnlockContent);
        Btn("BtnBuyPremium", store, storeUI.BuyPremium);
        storeUI.ButtonRestore = Btn("ButtonRestore", store, storeUI.onClickResore, "button_restore");
        Btn("BtnBack", store, storeUI.onBtnBack);

        StartUI ui = Go("StartUI").AddComponent<StartUI>();
        ui.dust = dust;
        ui.Kul = Curtain();
        ui.DialRating = RatingDialog();
        ui.PanelStore = store;
        GameObject start = Btn("BtnStart", null, ui.onClickStart, "start");
        start.AddComponent<Animator>();
        start.AddComponent<ShineRandom>();
        ui.ButtonMoreGames = Btn("BtnMoreGames", null, ui.onClickMoreGames, "more");
        // The button is built active, then switched off, so Find misses it until something
        // activates it.
        ui.ButtonMoreGames.SetActive(false);
        Btn("BtnRate", null, ui.onClickRating, "rating");
        Btn("BtnStore", null, ui.onClickStore, "store");
        Btn("BtnVK", null, ui.onClickVK, "group");
        Btn("BtnOption", null, ui.onClickOption, "option");
        // There is no Button here. Player.Tap reaches ButtonNoAds through its private OnMouseUp,
        // and ButtonNoAds destroys the object in Start when StoreNoAds is 1.
        Go("BtnNoAds").AddComponent<ButtonNoAds>();
        Go("Front");
    }

    static void BuildMenu()
    {
        MenuUI ui = Go("MenuUI").AddComponent<MenuUI>();
        ui.Kul = Curtain();
        Btn("BtnGo", null, ui.onClickGo, "btn_go");
        GameObject mic = Btn("BtnMic", null, ui.onClickBtnMic, "btn_mic");
        ui.BtnMic = mic.AddComponent<CanvasGroup>();
        ui.BtnMic.alpha = 0.5f;
        ui.lockMic = Go("Lock", mic);
        Btn("BtnTop", null, ui.onClickTop, "btn_top");
        Btn("BtnGallery", null, ui.onClickBtnGallery, "btn_ad");
        Btn("BtnBack", null, ui.onClickBtnBack);
        Snackbox();
        Hidden("TutorialMenu").AddComponent<TutorialMenu>();
    }

    static void BuildMic()
    {
        MicUI ui = Go("MicUI").AddComponent<MicUI>();
        ui.Kul = Curtain();
        ui.resMic = MicArt();
        ui.Mic = Btn("Mic", null, ui.onClickMic);
        ui.Mic.AddComponent<CanvasGroup>();
        ui.Mic.AddComponent<Animator>().AddEvent("show", ui.SetMic);
        ui.lockMic = Go("Lock", ui.Mic);
        ui.Next = Btn("Next", null, ui.onClickNext);
        ui.Prev = Btn("Prev", null, ui.onClickPrev);
        ui.Ok = Btn("Ok", null, ui.onClickOk);
        ui.TextBonus = Label("TextBonus", null);
        Btn("BtnBack", null, ui.onClickBtnBack);
        Snackbox();
    }

    static void BuildTrack()
    {
        TrackUI ui = Go("TrackUI").AddComponent<TrackUI>();
        ui.Kul = Curtain();
        // Five rows, each built inactive with children named Name, Singer, Thumb and BtnSing. Once
        // a row is active, its parts are picked with Find and #N.
        ui.videoListUI = new Track[5];
        for (int i = 0; i < 5; i++)
        {
            Track track = Go("Track" + i, null, false).AddComponent<Track>();
            track.videoName = Label("Name", track.gameObject);
            track.singerName = Label("Singer", track.gameObject);
            track.videoThumb = Go("Thumb", track.gameObject).AddComponent<Image>();
            Btn("BtnSing", track.gameObject, track.onClickSing, "sing");
            ui.videoListUI[i] = track;
        }
        ui.SearchText = Go("InputField").AddComponent<InputField>();
        Btn("BtnSearch", null, ui.onClickSearch, "search");
        ui.MessageReload = Go("Loading", null, false);
        ui.TextInfo = Go("TextInfo", null, false);
        Label("Text", ui.TextInfo);
        Btn("BtnBack", null, ui.onClickBtnBack);
        Hidden("TutorialTrack").AddComponent<TutorialTrack>();
    }

    static void BuildGame()
    {
        GameUI ui = Go("GameUI").AddComponent<GameUI>();
        ui.Kul = Curtain();
        ui.resMic = MicArt();
        ui.resStop = Art("stop"); ui.resRec = Art("rec"); ui.resPlay = Art("play"); ui.resPause = Art("pause");
        ui.Mic = Go("Mic").AddComponent<Image>();
        ui.TextNameTrack = Label("TrackName", null);
        ui.sourceVideo = Go("Video").AddComponent<VideoPlayer>();
        ui.sourceVideo.gameObject.AddComponent<VideoPlayback>().unityVideoPlayer = ui.sourceVideo;
        ui.Play = Btn("BtnPlay", null, ui.BtnPlay);
        ui.Play.AddComponent<Animator>().enabled = false;
        ui.Rec = Btn("BtnRec", null, ui.BtnRec, "record");
        ui.Restart = Btn("BtnRestart", null, ui.BtnRestart, "restart");
        ui.Save = Btn("BtnSave", null, ui.BtnSave, "save");
        ui.Restart.SetActive(false);
        ui.Save.SetActive(false);
        ui.Points = Go("Points", null, false);
        Label("TextPoints", ui.Points);
        ui.LoadingPanel = Go("Loading");
        ui.progressSlider = Go("Slider").AddComponent<Slider>();
        ui.currentTimeString = Label("TimeCurrent", null);
        ui.totalTimeString = Label("TimeTotal", null);
        ui.NotConnection = Go("NotConnection", null, false);
        Label("Text", ui.NotConnection, "noload");
        Btn("BtnReload", ui.NotConnection, ui.ConnectionRestart, "noload_back");
        Btn("BtnBack", null, ui.onClickBtnBack);
        Snackbox();
        Hidden("TutorialGame").AddComponent<TutorialGame>();
    }

    static void BuildResult()
    {
        GameObject root = Go("ResultUI");
        ResultUI ui = root.AddComponent<ResultUI>();
        root.AddComponent<Screenshot>();
        ui.Kul = Curtain();
        Go("Shine").AddComponent<Shine>().speed = 30;
        ui.TextPoints = Label("TextPoints", null);
        ui.TextResult = Label("TextResult", null);
        ui.Wave = Go("Wave").AddComponent<Image>();
        ui.resPlay = Art("play"); ui.resStop = Art("stop"); ui.resDetailOn = Art("detail_on");
        ui.BtnPlay = Btn("BtnPlay", null, ui.onClickBtnPlay).GetComponent<Image>();
        GameObject detail = Btn("BtnDetail", null, ui.BtnDetail, "detail");
        ui.Detail = detail.GetComponent<Image>();
        // Each lock is an Image child of the button it sits on: Lock on BtnDetail here, and Lock2
        // on BtnX2 below.
        ui.Lock = Go("Lock", detail).AddComponent<Image>();
        ui.DoublePoints = Btn("BtnX2", null, ui.onClickDoublePoints);
        ui.x2 = ui.DoublePoints.AddComponent<Animator>();
        ui.Lock_2 = Go("Lock2", ui.DoublePoints).AddComponent<Image>();
        ui.Points = Go("Points").AddComponent<Animator>();
        ui.Save = Btn("BtnSave", null, ui.onClickBtnSave, "save").AddComponent<Animator>();
        ui.Share = Btn("BtnShare", null, ui.onClickShare).AddComponent<Animator>();
        foreach (Animator a in new[] { ui.x2, ui.Points, ui.Save, ui.Share }) a.enabled = false;
        Btn("BtnRestart", null, ui.onClickBtnRestart, "restart");
        Btn("BtnBack", null, ui.onClickBtnBack);
        // The save dialog: bg holds the title, the file-name InputField, Ok and Cancel. The
        // Loading label sits on Message beside bg, not inside it.
        ui.Message = Go("Message");
        ui.Message.AddComponent<Animator>().enabled = false;
        GameObject bg = Go("bg", ui.Message);
        Label("Title", bg, "file_name");
        Go("InputField", bg).AddComponent<InputField>();
        Btn("BtnOk", bg, ui.onClickSave, "save");
        Btn("BtnCancel", bg, ui.onClickCancel, "cancel");
        Label("Loading", ui.Message, "loading");
        ui.DialRating = RatingDialog();
        // With eight bars, Visualize samples its 64 output values at indexes 0, 8, ..., 56. Its
        // audio field is not set here, so Update returns at once until something sets it.
        Visualize visualize = Go("Visualize").AddComponent<Visualize>();
        visualize.bars = new Transform[8];
        for (int i = 0; i < visualize.bars.Length; i++) visualize.bars[i] = Go("Bar" + i, visualize.gameObject).transform;
        Go("Front");
        Snackbox();
        GameObject tutorial = Hidden("TutorialResult");
        // TutorialResult is added inside the argument, so it exists before its onClick is bound as
        // the Button's listener.
        tutorial.AddComponent<Button>().onClick.AddListener(tutorial.AddComponent<TutorialResult>().onClick);
    }

    static void BuildGallery()
    {
        GalleryUI ui = Go("GalleryUI").AddComponent<GalleryUI>();
        ui.Kul = Curtain();
        ui.Content = Go("Content").transform;
        // The row template: GalleryUI.Start copies it under Content once per saved file and calls
        // setTrackView on the copy's TrackGallery. BtnPlay here is an Image with no Button.
        GameObject row = Host.Prefab("TrackGallery");
        row.AddComponent<Image>();
        TrackGallery track = row.AddComponent<TrackGallery>();
        track.Play = Art("play");
        track.Stop = Art("stop");
        Label("TrackName", row);
        Go("BtnPlay", row).AddComponent<Image>();
        Btn("BtnTrash", row, track.onClickDeleteTrack);
        ui.TrackPrefab = row;
        // DialDelete stays inactive until GalleryUI.ShowDial writes to its child "Text" label,
        // found by name, and switches it on.
        ui.DialDelete = Go("DialDelete", null, false);
        Label("Text", ui.DialDelete);
        Btn("BtnYes", ui.DialDelete, ui.onClickYes, "yes");
        Btn("BtnNo", ui.DialDelete, ui.onClickNo, "no");
        Btn("BtnBack", null, ui.onClickBtnBack);
    }

    static void BuildDetail()
    {
        DetailUI ui = Go("DetailUI").AddComponent<DetailUI>();
        ui.Kul = Curtain();
        Label("Title", null, "detail");
        // Five label and value pairs, matching DetailUI.Start, which writes Var.voiceAnalisys[i]
        // plus "%" into Values[i] beside the label keyed detail0 to detail4.
        ui.Values = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            Label("Label" + i, null, "detail" + i);
            ui.Values[i] = Label("Value" + i, null);
        }
        Btn("BtnBack", null, ui.onClickBtnBack);
    }
}
