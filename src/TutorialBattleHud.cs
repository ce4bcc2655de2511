/*
 * Battle HUD overlay for the tutorial that shows message bubbles and swipe-hint graphics and lets
 * a full-screen unpause button end each step. ShowMessage and ShowAdditionalUI record which items
 * a tap should close and store a callback, and ShowMessage also blocks taps for 0.6 s.
 * UnPauseTutorial then resumes battle time, hides what was flagged, hides the button and runs the
 * stored callback once. The dialog is closed by destroying it.
 */
using common;
using snake.game.model;
using snake.gameconfig.iap;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;


public class TutorialBattleHud : BattleUIDialog
{
    [SerializeField]
    private TutorialMessageBubble messageBubble;

    private BattleContext battleContext;
    private LocalisationRepository localisationRepository;
    private BattleHud battleHud;

    private Dictionary<string, GameObject> targets = new Dictionary<string, GameObject>();

    [Header("Additional Tutorial Info")]
    [SerializeField]
    private GameObject handSwipeLeftAdditionalInfo;
    [SerializeField]
    private GameObject handSwipeRightAdditionalInfo;
    [SerializeField]
    private GameObject handSwipeUpAdditionalInfo;
    [SerializeField]
    private GameObject handSwipeDownAdditionalInfo;

    //because of the way the tutorial works, this is used to hide the message bubble 
    //when user taps the screen twice, once by the first event and once by unpausing the game
    //works because tap once, then the touchbox is active and can pass on the second tap. 
    //contrary to previous solution that was prone to the tap coming before the touchbox was active
    //leaving a queued tap going to the battlefield directly
    [SerializeField]
    private Button unpauseButton;

    private bool shouldCloseMsgAfterTap = false;
    private bool shouldCloseAdditionalInfoAfterTap = false;

    private bool allowInput = true;

    private Action callbackWhenClosed;

    protected override void Awake()
    {
        // The unpause button starts hidden and appears only when a step asks to be closed by a
        // tap.
        unpauseButton.onClick.AddListener(UnPauseTutorial);
        unpauseButton.gameObject.SetActive(false);
    }

    public override void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        localisationRepository = battleContext.globalContext.localisationRepository;
        battleHud = battleContext.battleHud;
        messageBubble.InitDependencies(battleContext.globalContext);
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "TutorialHudDialog";
    }

    public void Init()
    {
        // Reaches the spell inventory through battleHud, so InitDependencies must run before Init.
        battleHud.GetSpellsInventory().EnableTutorialComponents();
    }

    public void ShowAdditionalUI(TutorialAdditionalInfo additionalUI, bool shouldCloseAdditionalInfoAfterTap, Action callbackWhenClosed)
    {
        if (shouldCloseAdditionalInfoAfterTap)
        {
            unpauseButton.gameObject.SetActive(true);
        }

        // A null callback keeps any callback already stored, so adding a hint after a message does
        // not drop the message's callback.
        if (callbackWhenClosed != null)
        {
            this.callbackWhenClosed = callbackWhenClosed;
        }

        // The flag is overwritten on every call, so only the latest request decides whether a tap
        // hides the hints.
        this.shouldCloseAdditionalInfoAfterTap = shouldCloseAdditionalInfoAfterTap;

        // Only the requested hint is switched on; hints already showing stay visible until
        // HideUIPrefab.
        if (additionalUI == TutorialAdditionalInfo.UIHandSwipeRight)
        {
            handSwipeRightAdditionalInfo.SetActive(true);
        }

        if (additionalUI == TutorialAdditionalInfo.UIHandSwipeDown)
        {
            handSwipeDownAdditionalInfo.SetActive(true);
        }

        if (additionalUI == TutorialAdditionalInfo.UIHandSwipeLeft)
        {
            handSwipeLeftAdditionalInfo.SetActive(true);
        }

        if (additionalUI == TutorialAdditionalInfo.UIHandSwipeUp)
        {
            handSwipeUpAdditionalInfo.SetActive(true);
        }
    }

    public void HideUIPrefab()
    {
        handSwipeLeftAdditionalInfo.SetActive(false);
        handSwipeRightAdditionalInfo.SetActive(false);
        handSwipeUpAdditionalInfo.SetActive(false);
        handSwipeDownAdditionalInfo.SetActive(false);
    }

    public void ShowMessage(string translationId, string heroImageName, bool shouldCloseMsgAfterTap, Action callbackWhenClosed)
    {
        // Taps are blocked while the bubble appears and allowed again by the coroutine started at
        // the end.
        allowInput = false;

        messageBubble.ShowMessage(localisationRepository.GetTranslation(translationId), heroImageName);

        if(shouldCloseMsgAfterTap)
        {
            unpauseButton.gameObject.SetActive(true);
        }

        if (callbackWhenClosed != null)
        {
            this.callbackWhenClosed = callbackWhenClosed;
        }

        this.shouldCloseMsgAfterTap = shouldCloseMsgAfterTap;

        StartCoroutine(Wait1SecThenAllowInput());
    }

    private IEnumerator Wait1SecThenAllowInput()
    {
        // Input opens again 0.6 s after the message was shown.
        yield return new WaitForSeconds(0.6f);
        allowInput = true;
    }

    public void HideMessageDialog()
    {
        messageBubble.HideMessageDialog();
    }

    public void CompleteTarget(string translationId)
    {
        GameObject target;
        // A missing key leaves target null, and the Unity object test also skips a destroyed
        // object, so only a live target gets its Toggle ticked.
        targets.TryGetValue(translationId, out target);

        if (target)
        {
            var targetUI = target.GetComponent<Toggle>();
            targetUI.isOn = true;
        }
    }

    private void UnPauseTutorial()
	{
        // Taps within 0.6 s of a new message are ignored, leaving the game paused and the button
        // in place.
        if(!allowInput)
        {
            return;
        }

        // Every accepted tap resumes battle time, whether or not anything is hidden.
        battleContext.battleTimeMultiplier.Unpause();

        if (shouldCloseMsgAfterTap)
        {
            messageBubble.HideMessageDialog();
        }

        if(shouldCloseAdditionalInfoAfterTap)
        {
            HideUIPrefab();
        }

        unpauseButton.gameObject.SetActive(false);

        if(callbackWhenClosed != null)
        {
            // The field is cleared before the call, so a callback that shows the next step and
            // stores a new callback keeps that new one.
            var callback = callbackWhenClosed;
            callbackWhenClosed = null;
            callback();
        }
    }
}
