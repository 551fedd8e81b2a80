// Stand-in for the Google Play Games plugin: declarations that the game's interfaces name.
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { Success }
    public class PlayerStats { }
    public struct PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public class NearbyConnectionConfiguration { }
}

namespace GooglePlayGames.OurUtils
{
    public static class Logger { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}
