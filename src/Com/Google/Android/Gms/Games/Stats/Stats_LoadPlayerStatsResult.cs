/*
 * Declares a Result that also carries the loaded PlayerStats.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {
 public interface Stats_LoadPlayerStatsResult  : Result {
   PlayerStats getPlayerStats();

 }

}
