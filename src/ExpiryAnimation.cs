/*
 * Drives the expiry reward widget through three states: a waiting state that shows the first ready
 * reward, a pending state, and a reward playback state. Stop hides every state group and halts
 * coroutines. InitDependencies calls it first, and ShowPending calls it before showing its own
 * group. PlayRewardAnimation starts one coroutine per reward. Each coroutine stops the waiting
 * animations and waits for TransferCurrency, which sends currency pieces to the main dialog,
 * empties the slider and counts the amount text down. It then plays the "reward" clips for the
 * longest clip duration, hides the widget, invokes the completion callback and clears
 * rewardRoutine, which backs isShowingRewards.
 */
using snake.gameconfig;
using snake.game.model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// Animation for expiry rewards.
/// </summary>
public class ExpiryAnimation : MonoBehaviour
{

    /// <summary>
    /// Kept after InitDependencies because TransferCurrency later reads its prefab pool to find the
    /// main dialog.
    /// </summary>
    private GlobalContext globalContext;

    private LocalisationRepository localisationRepository;

    private GameConfigHandler gameConfigHandler;

    private RootUI rootUI;

    [SerializeField]
    private UpgradeBar currencyRewardSlider;

    [SerializeField]
    private TextMeshProUGUI currencyAmountText;

    /// <summary>
    /// Played while a reward is waiting to be claimed and stopped when the transfer begins.
    /// ShowExpiryReward and PlayRewardAnimationRoutine do not null-check entries, so every slot
    /// must be assigned.
    /// </summary>
    public SimpleTransformAnimation[] waitingAnimations;

    public GameObject[] waitingObjects;

    /// <summary>
    /// Each entry must have a clip named rewardAnimationName, because the routine reads that clip's
    /// length and speed to decide how long to wait.
    /// </summary>
    public SimpleTransformAnimation[] rewardAnimations;

    public GameObject[] rewardObjects;

    /// <summary>
    /// Shown only by ShowPending. That loop has no null check, unlike the one in Stop.
    /// </summary>
    public GameObject[] pendingObjects;

    [SerializeField]
    private GameObject rewardCurrencyObject;

    private BattleModeProgressTO battleModeProgress;

    /// <summary>
    /// Used both to play the clip and to look it up for its duration, so the two always refer to
    /// the same clip.
    /// </summary>
    public const string rewardAnimationName = "reward";
    private Coroutine rewardRoutine;

    /// <summary>
    /// True from the moment a reward coroutine starts until that coroutine clears the field at its
    /// end, or until OnDisable clears it.
    /// </summary>
    public bool isShowingRewards { get { return rewardRoutine != null; } }

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.localisationRepository = globalContext.localisationRepository;
        this.gameConfigHandler = globalContext.gameConfigHandler;
        rootUI = globalContext.GetRootUI();
        // Calling Stop here makes the widget start with every state group hidden and no coroutine
        // running.
        Stop();
    }

    public void ShowRewardsReady(List<Currency> rewards)
    {
        // An empty list resets the widget to the hidden state instead of showing a waiting reward.
        if (rewards.Count == 0) {
            Stop();
            return;
        }

        // Only the first reward is displayed, and any further entries in the list are ignored.
        ShowExpiryReward(rewards[0]);
    }

    private void ShowExpiryReward(Currency currency)
    {
        rewardCurrencyObject.SetActive(true);
        CurrencyTemplate currencyTemplate;
        // If the currency template is missing, the amount text keeps its earlier value, but the
        // waiting objects and animations still appear.
        if (gameConfigHandler.config.currencies.TryGetValue(currency.currencyTemplateId, out currencyTemplate))
        {
            // The translated pattern gets the amount as its first argument and the localised
            // currency name as its second.
            currencyAmountText.text = string.Format(localisationRepository.GetTranslation("ExpiryRewardReady_MapPanel"), currency.amount.ToString(), localisationRepository.GetCurrencyName(currencyTemplate.id));
        }
        for (var i = 0; i < waitingObjects.Length; ++i)
        {
            waitingObjects[i].SetActive(true);
        }
        for (var i = 0; i < waitingAnimations.Length; ++i)
        {
            waitingAnimations[i].Play();
        }
    }

    public void Stop()
    {
        for (var i = 0; i < pendingObjects.Length; ++i)
        {
            if (pendingObjects[i] != null)
            {
                pendingObjects[i].SetActive(false);
            }
        }
        // Halts any reward coroutine midway, so its completion callback is not invoked.
        StopAllCoroutines();
        for (int i = 0; i < waitingAnimations.Length; i++)
        {
            if (waitingAnimations[i] != null)
            {
                waitingAnimations[i].Stop();
            }
        }
        for (int i = 0; i < waitingObjects.Length; i++)
        {
            if (waitingObjects[i] != null)
            {
                waitingObjects[i].SetActive(false);
            }
        }
        for (int i = 0; i < rewardAnimations.Length; i++)
        {
            if (rewardAnimations[i] != null) {
                rewardAnimations[i].Stop();
            }
        }
        for (int i = 0; i < rewardObjects.Length; i++)
        {
            if (rewardObjects[i] != null) {
                rewardObjects[i].SetActive(false);
            }
        }
    }

    public void PlayRewardAnimation(List<CurrencyChange> rewards, int currentSliderValue, UnityAction onAnimationComplete)
    {
        for (int i = 0; i < rewards.Count; ++i) {
            // Every reward starts its own coroutine immediately, so several rewards run side by
            // side, and rewardRoutine holds only the last one started.
            rewardRoutine = StartCoroutine(PlayRewardAnimationRoutine(rewards[i], currentSliderValue, onAnimationComplete));
        }
    }

    public void ShowPending()
    {
        Stop();
        for (var i = 0; i < pendingObjects.Length; ++i) {
            pendingObjects[i].SetActive(true);
        }
    }

    IEnumerator PlayRewardAnimationRoutine(CurrencyChange currencyChange, int currentSliderValue, UnityAction onAnimationComplete)
    {
        // The waiting animations stop before the transfer so they do not loop during the
        // count-down.
        for (int i = 0; i < waitingAnimations.Length; i++)
        {
            waitingAnimations[i].Stop();
        }
        // Yielding the nested coroutine suspends this routine until TransferCurrency has fully
        // finished.
        yield return StartCoroutine(TransferCurrency(currencyChange, currentSliderValue));

        for (int i = 0; i < rewardObjects.Length; i++)
        {
            rewardObjects[i].SetActive(true);
        }
        float animationLength = 0;
        for (int i = 0; i < rewardAnimations.Length; i++)
        {
            rewardAnimations[i].Play(rewardAnimationName);
            // Real duration is clip length divided by playback speed, and the longest one wins.
            // For example, a 1.2 s clip at speed 2 takes 0.6 s, so alongside a 0.5 s clip at speed
            // 1 the wait is 0.6 s.
            animationLength = Mathf.Max(rewardAnimations[i].GetClip(rewardAnimationName).length / rewardAnimations[i].GetClip(rewardAnimationName).speed, animationLength);
        }
        yield return new WaitForSeconds(animationLength);
        for (int i = 0; i < waitingObjects.Length; i++)
        {
            waitingObjects[i].SetActive(false);
        }
        for (int i = 0; i < rewardObjects.Length; i++)
        {
            rewardObjects[i].SetActive(false);
        }
        // The callback is optional, and a null callback is skipped.
        if (onAnimationComplete != null) {
            onAnimationComplete();
        }

        // Clearing the handle here is what turns isShowingRewards back to false after a normal
        // finish.
        rewardRoutine = null;
    }

    IEnumerator TransferCurrency(CurrencyChange currencyChange, int currentSliderValue)
    {
        // The prefab is loaded only to read its dialog ID, and the live instance is then fetched
        // from rootUI by that ID.
        GameObject mainUIPrefab = globalContext.prefabPool.LoadPrefab("UI/MainDialog");
        MainDialog mainUIDialog = mainUIPrefab.GetComponent<MainDialog>();

        if (mainUIDialog != null)
        {
            MainDialog mainDialogInstance = rootUI.GetDialog(mainUIPrefab.GetComponent<MainDialog>().GetDialogID()).GetComponent<MainDialog>();
            // Currency pieces start their flight from this widget's RectTransform.
            mainDialogInstance.AnimateCurrencyPieces(GetComponent<RectTransform>(), currencyChange, null);
        }

        // The slider empties over 0.5 s while the count-down below runs in parallel. The second
        // wait loop lets it finish.
        currencyRewardSlider.AnimateToValue(0, 0.5f);
        
        float finalValue = 0;
        // Only a gain is counted down. A drop in value clamps to 0, so the loop is skipped and the
        // text shows 0 at once.
        int initialCurrencyAmount = Mathf.Max(currencyChange.newValue - currencyChange.previousValue, 0);
        float currentCurrencyValue = initialCurrencyAmount;

        while (currentCurrencyValue > finalValue)
        {
            // Counts down at 30 units per second, independent of frame rate. For example, a gain
            // from 100 to 160 takes about 2 s to reach 0, and the clamp stops it from going below
            // 0.
            currentCurrencyValue -= 30f * Time.deltaTime;
            currentCurrencyValue = Mathf.Max(currentCurrencyValue, finalValue);
            currencyAmountText.text = Mathf.FloorToInt(currentCurrencyValue).ToString();
            yield return null;
        }
        
        while (currencyRewardSlider.GetSliderAnimator().isAnimating)
        {
            yield return null;
        }
        
        currentCurrencyValue = finalValue;
        // The text ends on "0", which is the float 0 formatted.
        currencyAmountText.text = finalValue.ToString();
    }

    /// <summary>
    /// Unity already stops coroutines when a behaviour is disabled. Clearing the handle keeps
    /// isShowingRewards from staying true for a routine that will never finish.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        rewardRoutine = null;
    }
}
