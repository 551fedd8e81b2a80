using System;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Nearby;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;

namespace GooglePlayGames
{
    /// <summary>
    /// Platform-specific factory for the native configuration and token client.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Builds the native configuration from the client settings.
        /// </summary>
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        /// <summary>
        /// reset selects whether the token client is created afresh.
        /// </summary>
        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Retrieves the player's stats if the user is authenticated based on the API client pointer passed in.
        /// Takes in a callback with CommonStatusCodes and PlayerStats parameters.
        /// </summary>
        /// <param name="apiClientPtr">Api client pointer for the currently authenticated user.</param>
        /// <param name="callback">Callback taking in CommonStatusCodes and PlayerStats.</param>
        void GetPlayerStats(IntPtr apiClientPtr,
                            Action<CommonStatusCodes, PlayerStats> callback);
    }

}
