// Stand-in for Google Play Games for Unity (GooglePlayGames.PlayGamesPlatform). Activate makes it
// the UnityEngine.Social platform; it never signs in: Authenticate reports failure and the local
// user keeps no id.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
        private readonly LocalUser user = new LocalUser();

        public static PlayGamesPlatform Instance
        {
            get { return instance; }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void SignOut()
        {
        }
    }
}
