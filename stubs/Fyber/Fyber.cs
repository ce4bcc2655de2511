// Stand-in for the Fyber Unity plugin (FyberPlugin). No ad is ever available: a rewarded video
// request answers through FyberCallback.AdNotAvailable, as the SDK does when it has no fill, and
// nothing is shown or sent.
using System;

namespace FyberPlugin
{
    public enum AdFormat
    {
        REWARDED_VIDEO
    }

    public enum AdStatus
    {
        OK,
        Error
    }

    public class Fyber
    {
        public static Fyber With(string appId)
        {
            return new Fyber();
        }

        public Fyber WithUserId(string userId)
        {
            return this;
        }

        public Fyber WithSecurityToken(string securityToken)
        {
            return this;
        }

        public void Start()
        {
        }
    }

    public static class FyberCallback
    {
        public static event Action<string> NativeError;
        public static event Action<Ad> AdAvailable;
        public static event Action<AdFormat> AdNotAvailable;
        public static event Action<Ad> AdStarted;
        public static event Action<AdResult> AdFinished;
        public static event Action<RequestError> RequestFail;

        internal static void OnAdNotAvailable(AdFormat format)
        {
            if (AdNotAvailable != null)
            {
                AdNotAvailable(format);
            }
        }
    }

    // No ad is ever available, so no Ad is made and none is started.
    public class Ad
    {
        public AdFormat AdFormat { get; private set; }

        public void Start()
        {
        }
    }

    public class AdResult
    {
        public AdFormat AdFormat { get; private set; }
        public AdStatus Status { get; private set; }
        public string Message { get; private set; }
    }

    public class RequestError
    {
        public string Description { get; private set; }
    }

    public class RewardedVideoRequester
    {
        public static RewardedVideoRequester Create()
        {
            return new RewardedVideoRequester();
        }

        public void Request()
        {
            FyberCallback.OnAdNotAvailable(AdFormat.REWARDED_VIDEO);
        }
    }

    public static class IntegrationAnalyzer
    {
        // No test suite to show without the native SDK.
        public static void ShowTestSuite()
        {
        }
    }
}
