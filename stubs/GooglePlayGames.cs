// Stand-in for the Google Play Games plugin, a sign-in service that is not rebuilt: only the
// members that GoogleManager calls. No Google service is reached; signing in always succeeds, and
// the achievements and leaderboard UIs only print that they opened.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    /// <summary>
    /// The Play Games platform for Social, and its local user.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private bool signedIn;

        public static PlayGamesPlatform Instance { get; private set; }

        public static bool DebugLogEnabled { get; set; }

        /// <summary>
        /// A second call keeps the first instance and its signed-in player.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            Instance = Instance ?? new PlayGamesPlatform();
        }

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public ILocalUser localUser
        {
            get { return this; }
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public bool IsAuthenticated()
        {
            return signedIn;
        }

        public void SignOut()
        {
            signedIn = false;
            Debug.Log("[play games] signed out");
        }

        public void ShowAchievementsUI()
        {
            Show("achievements");
        }

        public void ShowLeaderboardUI()
        {
            Show("leaderboard");
        }

        private void Show(string ui)
        {
            Debug.Log(signedIn ? "[play games] " + ui + " UI opened" : "[play games] nobody is signed in");
        }
    }
}
