/*
 * Defines what the login flow needs from a login dialog: starting and finishing content loading,
 * updating the loading label and progress, and a finishing coroutine. It fixes the dialog id to
 * "LoginDialog" and closes the dialog by destroying it.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public abstract class LoginDialogBase : GameUIDialog
{
    /* Public methods */
    public abstract void StartLoadingContent(Action onFinished);
    public abstract void FinishedContentLoading();

    public abstract void UpdateLoadingLabel(string labelID);
    public abstract void UpdateLoadingProgress(float progressValue);

    protected abstract IEnumerator FinishContentTask();

    public override string GetDialogID()
    {
        return "LoginDialog";
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }
}
