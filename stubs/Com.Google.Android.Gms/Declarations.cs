// Stand-in for the Google Play services Java bindings: declarations that the game's interfaces name.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class GoogleApiClient { }
    public class PendingResult<R> where R : Result { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject : Com.Google.Android.Gms.Common.Api.Result
    {
        public Com.Google.Android.Gms.Common.Api.Status getStatus() => null;
    }
}
