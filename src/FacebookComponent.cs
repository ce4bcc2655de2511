using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using FPLogger = common.FPLogger;

public class FacebookComponent : MonoBehaviour
{
    /// <summary>
    /// Asks for a Facebook login; onFinished runs once the attempt ends either way, and callers
    /// read FB.IsLoggedIn for the outcome.
    /// </summary>
    public void FBLogin(Action onFinished)
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, (ILoginResult result) =>
        {
            if (!FB.IsLoggedIn)
            {
                FPLogger.Warn("facebook login failed: " + result.Error);
            }
            onFinished();
        });
    }
}
