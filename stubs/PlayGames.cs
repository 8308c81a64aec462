// Stand-in for Google Play Games (GooglePlayGames): no such sign-in service here, so every sign-in
// answers false.
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames {
    public class PlayGamesPlatform : ISocialPlatform {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        public ILocalUser localUser { get; } = new PlayGamesLocalUser();

        public static PlayGamesPlatform Activate() {
            Social.Active = Instance;
            return Instance;
        }
    }
}

namespace GooglePlayGames.BasicApi {
    public class PlayGamesLocalUser : ILocalUser {
        public bool authenticated { get { return false; } }

        public void Authenticate(Action<bool> callback) { callback(false); }
    }
}
