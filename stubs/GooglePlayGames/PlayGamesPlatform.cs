// Stand-in for the Google Play Games plugin: signing in always succeeds, reported scores are kept
// per leaderboard id, and the leaderboard UI is said on the output.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            // Each report overwrites the kept score, even with a lower one, unlike Google Play
            // leaderboards, which keep the player's best score.
            scores[board] = score;
            Console.WriteLine("Play Games: score " + score + " reported to " + board);
            callback(true);
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Console.WriteLine("Play Games leaderboard " + leaderboardId + ": " +
                (authenticated && scores.TryGetValue(leaderboardId, out long score) ? "you, " + score : "no scores"));
        }
    }
}
