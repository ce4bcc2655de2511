using System;
using System.Collections;
using common;
using FyberPlugin;
using UnityEngine;
using FPLogger = common.FPLogger;
using Random = UnityEngine.Random;

public class FyberComponent : MonoBehaviour
{
    private AnalyticsHelper analyticsHelper;
    private LocalisationRepository localisationRepository;

    string appId     = "defaultAppId";
    string securityToken = String.Empty;

    private Ad rewardedVideoAd;

    private Action onVideoLoaded;

    private Action onVideoCompleted;
    private Action onVideoError;

    public void AwakeInit(AnalyticsHelper analyticsHelper, LocalisationRepository localisationRepository)
    {
        this.analyticsHelper = analyticsHelper;
        this.localisationRepository = localisationRepository;

#if UNITY_IOS
    appId       = "YOUR_FYBER_IOS_APP_ID";
    securityToken = "YOUR_FYBER_IOS_SECURITY_TOKEN";
#elif UNITY_ANDROID
        appId = "YOUR_FYBER_ANDROID_APP_ID";
        securityToken = "YOUR_FYBER_ANDROID_SECURITY_TOKEN";
#endif
    }

    public void StartFyberWithUser(string userId)
    {
        // InitialiseFyber
        Fyber.With(appId)
            .WithUserId(userId)
            .WithSecurityToken(securityToken)
            .Start();



        // Fyber Callbacks
        FyberCallback.NativeError      += HandleError;
        FyberCallback.AdAvailable      += OnAdAvailable;
        FyberCallback.AdNotAvailable   += OnAdNotAvailable;
        FyberCallback.AdStarted        += OnAdStarted;
        FyberCallback.AdFinished       += OnAdFinished;
        FyberCallback.RequestFail      += OnRequestFail;
    }
    private void OnAdAvailable(Ad ad)
    {
        if (ad.AdFormat == AdFormat.REWARDED_VIDEO)
        {
            rewardedVideoAd = ad;

            if (onVideoLoaded != null)
            {
                onVideoLoaded();
            }
        }
    }

    private void OnAdNotAvailable(AdFormat adFormat)
    {
        if (adFormat == AdFormat.REWARDED_VIDEO)
        {
            rewardedVideoAd = null;
        }
    }
    private void OnRequestFail(RequestError error)
    {
        string errorDescription = "OnRequestError: " + error.Description;
        FPLogger.Warn(errorDescription);
    }
    private void OnAdStarted(Ad ad)
    {
        if (ad.AdFormat == AdFormat.REWARDED_VIDEO)
        {
            rewardedVideoAd = null;
        }
    }

    private void OnAdFinished(AdResult result)
    {
        if (result.AdFormat == AdFormat.REWARDED_VIDEO)
        {
            FPLogger.Log("rewarded video closed with result: " + result.Status + "and message: " +
                         result.Message);

            if (result.Message == "CLOSE_FINISHED" && onVideoCompleted != null)
            {
                onVideoCompleted();
            }
            else
            {
                if (onVideoError != null)
                {
                    onVideoError();
                    

                    ShowNativePopup(UILabelConstants.VideoAdError_Title, UILabelConstants.VideoAdError_Error);

                }
            }

            onVideoCompleted = null;
            onVideoError = null;
        }
    }

    private void HandleError(string message)
    {
        ShowNativePopup(UILabelConstants.VideoAdError_Title, UILabelConstants.VideoAdError_Error);
        FPLogger.Warn(message);
    }

    private bool IsVideoReady()
    {
        return rewardedVideoAd != null;
    }

    private void RequestRewardedVideo(Action callback)
    {
        if (IsVideoReady())
        {
            if (callback != null)
                callback();
            onVideoLoaded = null;
        }
        else
        {
            RewardedVideoRequester.Create()
                .Request();

            onVideoLoaded = callback;
        }
    }

    public void RequestRewardedVideoDelay(Action callback, float delaySeconds)
    {
        StartCoroutine(RequestRewardVideoWithDelay(callback, delaySeconds));
    }

    private IEnumerator RequestRewardVideoWithDelay(Action callback, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        RequestRewardedVideo(callback);
    }

    public void ShowVideo(Action onVideoWatched, Action error = null)
    {
        if (IsVideoReady() == false)
        {
            if (error != null)
                error();
            return;
        }

        onVideoCompleted = () =>
        {
            onVideoWatched();
            RequestRewardedVideo(null);
        };

        onVideoError = () =>
        {
            if (error != null)
                error();
            
            RequestRewardedVideo(null);
        };

        rewardedVideoAd.Start();
        rewardedVideoAd = null;
    }
    
    private void OnDestroy()
    {
        FyberCallback.NativeError      -= HandleError;
        FyberCallback.AdAvailable      -= OnAdAvailable;
        FyberCallback.AdNotAvailable   -= OnAdNotAvailable;
        FyberCallback.RequestFail      -= OnRequestFail;
        FyberCallback.AdStarted        -= OnAdStarted;
        FyberCallback.AdFinished       -= OnAdFinished;
    }
    
    public void ShowNativePopup(string titleId, string messageId, string rawMessage = null, MNPopup.MNPopupAction callback = null)
    {
        var title = localisationRepository.GetTranslation(titleId);

        string message = messageId != null ? localisationRepository.GetTranslation(messageId) : String.Empty;
        if (rawMessage != null)
        {
            message = String.IsNullOrEmpty(message) ? rawMessage : message + " " + rawMessage;
        }

        var closeBtnCaption = localisationRepository.GetTranslation("OK_Default");
        MNPopupHelper.ShowMNPopup(title, message, closeBtnCaption, callback);
    }
}
