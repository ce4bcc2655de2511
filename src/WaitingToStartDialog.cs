using System;
using common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down to the battle's start time on the battle clock; when it comes, the callback given
/// to Init runs once (it starts the battle and closes this dialog).
/// </summary>
public class WaitingToStartDialog : BattleUIDialog
{
    [SerializeField]
    private Text countDownText;

    private ClockTime battleClock;
    private BattleModel battleModel;
    private Action onWaitEnded;

    public override void InitDependencies(BattleContext battleContext)
    {
        battleClock = battleContext.serverTime;
    }

    public void Init(BattleModel battleModel, Action onWaitEnded)
    {
        this.battleModel = battleModel;
        this.onWaitEnded = onWaitEnded;
    }

    protected override void Update()
    {
        base.Update();
        if (onWaitEnded == null)
        {
            return;
        }

        long msLeft = battleModel.battle.initSettings.startTime - battleClock.GetCurrentTimeLongMs();
        if (msLeft > 0)
        {
            // Shown in whole seconds, rounded up: 2,100 ms left shows 3.
            countDownText.text = ((msLeft + 999) / 1000).ToString();
            return;
        }

        Action callback = onWaitEnded;
        onWaitEnded = null;
        callback();
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "WaitingToStartDialog";
    }
}
