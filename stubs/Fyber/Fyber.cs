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
        private string appId;
        private string userId;
        private string securityToken;

        public static Fyber With(string appId)
        {
            var settings = new Fyber();
            settings.appId = appId;
            return settings;
        }

        public Fyber WithUserId(string userId)
        {
            this.userId = userId;
            return this;
        }

        public Fyber WithSecurityToken(string securityToken)
        {
            this.securityToken = securityToken;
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

        internal static void OnAdStarted(Ad ad)
        {
            if (AdStarted != null)
            {
                AdStarted(ad);
            }
        }

        internal static void OnAdFinished(AdResult result)
        {
            if (AdFinished != null)
            {
                AdFinished(result);
            }
        }
    }

    public class Ad
    {
        internal Ad(AdFormat format)
        {
            AdFormat = format;
        }

        public AdFormat AdFormat { get; private set; }

        // Nothing can be played here: the ad starts and closes at once with an error.
        public void Start()
        {
            FyberCallback.OnAdStarted(this);
            FyberCallback.OnAdFinished(new AdResult(AdFormat, AdStatus.Error, "ERROR"));
        }
    }

    public class AdResult
    {
        internal AdResult(AdFormat format, AdStatus status, string message)
        {
            AdFormat = format;
            Status = status;
            Message = message;
        }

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
