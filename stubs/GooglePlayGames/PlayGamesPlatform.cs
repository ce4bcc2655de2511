// Stand-in for Google Play Games for Unity (GooglePlayGames.PlayGamesPlatform). There are no Play
// Games services here: activating it leaves UnityEngine.Social's local user as it is, which never
// signs in, and signing out has no session to end.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Instance
        {
            get { return instance; }
        }

        public static PlayGamesPlatform Activate()
        {
            return instance;
        }

        public void SignOut()
        {
        }
    }
}
