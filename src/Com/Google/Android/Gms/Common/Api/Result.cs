/*
 * Declares the result contract: each result reports its Status through getStatus.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api {


 public interface Result {
   Status getStatus();


 }

}
