/// <summary>
/// Analytics names and events. Callers mix these constants with plain strings; every event goes
/// through Var.AnalyticSend.
/// </summary>
public static class AnalHelper
{
    /// <summary>
    /// Screen names for the screen argument of the Send methods; each constant's value is its own
    /// name.
    /// </summary>
    public static class StandartScreen
    {
        public const string START_SCREEN = "START_SCREEN";
        public const string MENU_SCREEN = "MENU_SCREEN";
        public const string RESULT_SCREEN = "RESULT_SCREEN";
        public const string STORE = "STORE";
    }

    public static class ParamScreen
    {
        public const string GAME_SCREEN = "GAME_SCREEN";
    }

    public static class StandartButton
    {
        public const string START = "START";
        public const string MORE_GAMES = "MORE_GAMES";
        public const string INAPP_STORE = "INAPP_STORE";
        public const string GO_ON_GAME_SCREEN = "GO_ON_GAME_SCREEN";
        public const string TOP = "TOP";
        public const string GALLERY = "GALLERY";
        public const string PLAY = "PLAY";
        public const string SHARE = "SHARE";
    }

    public static class SpecialButton
    {
        public const string REC = "REC";
        public const string RESTART = "RESTART";
        public const string SAVE_TRACK = "SAVE_TRACK";
    }

    /// <summary>
    /// Sent as BUTTON_CLICK with the screen first, then the button.
    /// </summary>
    public static void SendButtonEvent(string screen, string button)
    {
        Var.AnalyticSend("BUTTON_CLICK", screen, button);
    }

    /// <summary>
    /// The only event here that carries a number, passed on as an int.
    /// </summary>
    public static void SendContentEvent(string content, int value)
    {
        Var.AnalyticSend("CONTENT", content, value);
    }

    /// <summary>
    /// Sent as PROGRESS with the screen first, then the progress step.
    /// </summary>
    public static void SendProgressEvent(string screen, string progress)
    {
        Var.AnalyticSend("PROGRESS", screen, progress);
    }
}
