/*
 * Base for the mode-specific battle displays. InitDependencies stores the battle context and
 * localisation and must run before any subclass Init or update. The base class also provides timed
 * battle messages, the one-time last-minute and spell boost notices, and a per-second countdown.
 * That countdown writes whole seconds to timeText, plays a tick when the number changes, and
 * pulses the text with a tween found by a fixed id.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

using snake.model;
using System.Collections;

public abstract class PlayerUIArea : MonoBehaviour
{
  [SerializeField]
  protected TextMeshProUGUI timeText;
  [SerializeField]
  private AudioSource audioSource;

  protected BattleContext battleContext;
  protected LocalisationRepository localisation;
  protected bool lastMinPassed;
  protected bool boostReminderShowed;
  /// <summary>
  /// Holds the running countdown so a subclass can tell whether one is active and stop it.
  /// </summary>
  protected Coroutine endCountRoutine;

  public abstract void Init(long targetTick, bool isReplayMode, System.Action callback);
  public abstract void UpdatePlayerUI();
  public abstract void OnCountDownStarted();
  public abstract void OnCountDownStopped();

  /// <summary>
  /// Every instance uses the same id, so killing by this id stops any countdown pulse tween,
  /// whichever instance started it.
  /// </summary>
  protected string countTweenId = "countTweenId";

  public virtual void InitDependencies(BattleContext battleContext)
  {
    this.battleContext = battleContext;
    this.localisation = battleContext.globalContext.localisationRepository;
  }

  protected IEnumerator ShowBattleMessage(string msg, float waitForSecs = 0)
  {
    if (waitForSecs > 0)
    {
      yield return new WaitForSeconds(waitForSecs);
    }

    // Without a battle HUD the message is dropped. When shown, it stays for 1.5 seconds.
    if (battleContext.battleHud != null)
    {
      battleContext.battleHud.messageDisplayer.ShowMessage(msg, 1.5f);
    }
  }

  protected void ShowLastMinuteAndSpellBoostMsgs()
  {
    if (battleContext != null)
    {
      bool hasLastMinMsg = false;
      if (!lastMinPassed && battleContext.battleModel.IsLastMinute())
      {
        lastMinPassed = true;
        hasLastMinMsg = true;
        StartCoroutine(ShowBattleMessage(localisation.GetTranslation("Last_Minute")));
      }

      if (!boostReminderShowed && battleContext.battleModel.IsInBoostPeriod())
      {
        boostReminderShowed = true;
        // When both notices fire in the same call, the boost notice waits 1.6 seconds, just past
        // the 1.5-second display of the last-minute notice.
        float waitTime = hasLastMinMsg ? 1.6f : 0;
        StartCoroutine(ShowBattleMessage(localisation.GetTranslation("SpellCountdownReduced"), waitTime));
      }
    }
  }

  protected IEnumerator CountDown(int endTick)
  {
    OnCountDownStarted();

    int remainingSec = 0;
    int previousRemainingSec = 0;
    audioSource.volume = GameConfigConstants.soundEffectVolume;
    audioSource.mute = !battleContext.globalContext.GetLocalPlayer().player.additionalInfo.settings.soundEffectsOn;
    
    while (endTick > battleContext.battleModel.battle.progress.tickNum)
    {
      int remainingTicks = endTick - battleContext.battleModel.battle.progress.tickNum;

      previousRemainingSec = remainingSec;
      // Whole seconds are left, truncated. For example, 50 ms ticks and 130 remaining ticks give
      // 6500 / 1000 = 6.
      remainingSec = (battleContext.battleModel.tickConstants.tickIntervalMs * remainingTicks) / 1000;
      CountNumber(remainingSec);
      // The previous value starts at 0, so the first pass plays the tick whenever at least one
      // second remains.
      if (remainingSec != previousRemainingSec)
      {
        audioSource.Play();
      }

      // Waits in real seconds, not ticks. The routine ends once the end tick is reached and does
      // not call OnCountDownStopped.
      yield return new WaitForSeconds(1.0f);
    }
  }

  private void CountNumber(int num)
  {
    timeText.text = num.ToString();

    if (IsTweening())
    {
      // The old pulse is killed before a new one starts, so only one tween with this id runs at a
      // time.
      DG.Tweening.DOTween.Kill(countTweenId);
    }

    Vector3 origin = new Vector3(1, 1, 1);
    Vector3 endValue = new Vector3(1.15F, 1.15f, 1);
    // The scale loops between 1 and 1.15 every 0.25 seconds until killed. The kill callback resets
    // the scale to 1, but only if timeText has not been destroyed, since Unity makes
    // `Equals(null)` true for destroyed objects.
    DG.Tweening.DOTween.To(() => timeText.transform.localScale, x => timeText.transform.localScale = x, endValue, 0.25f)
                       .SetLoops(-1, DG.Tweening.LoopType.Yoyo)
                       .SetId(countTweenId)
                       .OnKill(() => {
                         if (timeText != null && !timeText.Equals(null))
                         {
                           timeText.transform.localScale = origin;
                         }
                       }); ;
  }

  protected bool IsTweening()
  {
    return DG.Tweening.DOTween.IsTweening(countTweenId);
  }
}
