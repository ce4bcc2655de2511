// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (ISocialPlatform, ILocalUser,
// IUserProfile). No platform ever signs in: Authenticate reports failure and the local user keeps
// no id.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public class LocalUser : ILocalUser
    {
        public string id
        {
            get { return string.Empty; }
        }

        public void Authenticate(Action<bool> callback)
        {
            callback(false);
        }
    }

    public class Local : ISocialPlatform
    {
        private readonly LocalUser user = new LocalUser();

        public ILocalUser localUser
        {
            get { return user; }
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static ISocialPlatform active = new Local();

        public static ISocialPlatform Active
        {
            get { return active; }
            set { active = value; }
        }

        public static ILocalUser localUser
        {
            get { return active.localUser; }
        }
    }
}
