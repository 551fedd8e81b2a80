/*
 * Declares the token client contract and a ReportProgress delegate that takes an id, a progress
 * value and a bool callback. The setters choose what to request: auth code (with a force-refresh
 * flag), email, ID token, OAuth scopes, web client ID, account name and hidden popups. NeedsToRun
 * reports a bool, FetchTokens takes a completion callback, and the getters return email, auth code
 * and ID token.
 */
using System;
using UnityEngine;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames
{
    delegate void ReportProgress(string id, double progress, Action<bool> callback);

    /// <summary>
    /// Stores server and access tokens.  This provider abstracts away the server
    /// authentication mechanism.
    /// </summary>
    interface TokenClient
    {
        string GetEmail();

        string GetAuthCode();

        string GetIdToken();

        void Signout();

        void SetRequestAuthCode(bool flag, bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(string webClientId);

        void SetAccountName(string accountName);

        void AddOauthScopes(string[] scopes);

        void SetHidePopups(bool flag);

        bool NeedsToRun();

        void FetchTokens(Action callback);
    }
}
