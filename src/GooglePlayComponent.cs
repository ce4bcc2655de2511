/*
 * Activates Google Play Games as Unity's social platform; AwakeInit must run before
 * GooglePlayLogin forwards the sign-in result.
 */
using GooglePlayGames;
using System;
using UnityEngine;

public class GooglePlayComponent : MonoBehaviour
{
    public void AwakeInit()
    {
        PlayGamesPlatform.Activate();
    }

    public void GooglePlayLogin(Action<bool> onFinished)
    {
        Social.localUser.Authenticate((bool success) => {
            onFinished.Invoke(success);
        });
    }
}
