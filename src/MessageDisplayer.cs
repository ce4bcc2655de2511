/*
 * Shows one text message with an appear animation and hides it after a duration. A call made
 * before Start sets the text and stores the duration, and Start then plays it. Once started, a
 * call made while a message is pending only replaces the text and keeps the original hide time.
 * HideMessage stops the timer and disables the text, whether it is called directly or at the end
 * of the routine.
 */
using System.Collections;
using UnityEngine;

public class MessageDisplayer : MonoBehaviour
{    
    [SerializeField]
    private TMPro.TextMeshProUGUI messageText;

    [SerializeField]
    private SimpleTransformAnimationAsset animationPlayer;

    [SerializeField]
    private string appearAnimationName = "TextAppear";
    private const float defaultMessageDuration = 2f;

    private Coroutine hideMessageRoutine;

    private float messageHideTime;

    public bool showingMessage
    {
        get
        {
            // True until the stored hide time passes; HideMessage sets it to zero.
            return this.messageHideTime > Time.time;
        }
    }

    private bool initialized = false;

    private bool queuedMessagePresent = false;
    private float queuedMessageDuration;

    private void Start()
    {
        if (this.queuedMessagePresent)
        {
            if (this.hideMessageRoutine == null)
            {
                this.hideMessageRoutine = this.StartCoroutine(this.ShowMessageRoutine(queuedMessageDuration));
            }
        }
        else
        {
            HideMessage();
        }
        this.initialized = true;
    }

    public void ShowMessage(string message)
    {
        this.ShowMessage(message, MessageDisplayer.defaultMessageDuration);
    }

    public void ShowMessage(string message, float duration)
    {
        messageText.SetText(message);
        if (!this.initialized)
        {
            this.queuedMessagePresent = true;
            this.queuedMessageDuration = duration;
            return;
        }
        // While a message is pending only the text changes, so its timer is not extended.
        if(this.hideMessageRoutine == null && this.initialized)
        {
            this.hideMessageRoutine = this.StartCoroutine(this.ShowMessageRoutine(duration));
        }    
    }

    public void HideMessage()
    {
        // Zeroing the hide time makes showingMessage false at once.
        this.messageHideTime = 0;
        this.queuedMessagePresent = false;
        if(this.hideMessageRoutine != null)
        {
            this.StopCoroutine(this.hideMessageRoutine);
            this.hideMessageRoutine = null;
        }
        this.messageText.enabled = false;
    }

    private IEnumerator ShowMessageRoutine(float duration)
    {
        this.animationPlayer.Play(this.appearAnimationName);
        this.messageHideTime = Time.time + duration;
        this.messageText.enabled = true;
        this.queuedMessagePresent = false;
        // Example: a duration of 2 started at t=10 hides on the first frame at or after t=12.
        while (Time.time < this.messageHideTime)
        {
            yield return null;
        }
        this.HideMessage();
    }
}
