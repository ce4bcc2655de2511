/*
 * Drives the display for a battle in which two teams collect loot. InitDependencies checks that
 * the roster holds exactly two teams. It binds the local player's team to the ally bar and the
 * other team to the enemy bar, and it prepares the two completion messages. Each UpdatePlayerUI
 * call manages the end countdown, reads both team scores from the battle progress, refreshes the
 * bars and completion markers, and announces a team reaching the target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using snake.gameconfig.wins;
using snake.model;
using common;

public class CollectModePlayerUIArea : PlayerUIArea
{
  [SerializeField]
  private CollectBar allyCollectBar;
  [SerializeField]
  private CollectBar enemyCollectBar;
  [SerializeField]
  private Image noCountdown;
  [SerializeField]
  private GameObject enemyCompletedBar;
  [SerializeField]
  private GameObject allyCompletedBar;

  /// <summary>
  /// Set with an `as` cast, so the level must use a CollectLoot win condition for the later reads
  /// of its target and hold time.
  /// </summary>
  private CollectLoot winCondition;
  /// <summary>
  /// Each of these two flags stays true while its team is at or above the target, so the message
  /// shows once each time the team reaches the target.
  /// </summary>
  private bool showedAllyCompletion;
  private bool showedEnemyCompletion;
  private string allyCompleteMsg;
  private string enemeyCompleteMsg;

  public override void InitDependencies(BattleContext battleContext)
  {
    base.InitDependencies(battleContext);

    winCondition = battleContext.battleModel.mapLevelTemplate.winCondition as CollectLoot;
    // Only the keys matter here: they gather the distinct team ids of the starting players. For
    // example, players on teams 1, 1 and 2 give the keys 1 and 2.
    Dictionary<int, int> teams = new Dictionary<int, int>();
    foreach (BattlePlayerInitTO player in battleContext.battleModel.battle.initSettings.players)
    {
      teams[player.teamId] = 0;
    }
    if (teams.Count != 2)
    {
      FPLogger.ErrorCh("battle", 1, "Collect mode must have 2 teams");
      throw new System.Exception("Collect mode must have 2 teams. mapLevel: " + battleContext.battleModel.mapLevelTemplate.levelId + ", actual size: " + teams.Count);
    }
        
    // The local team comes from the progress team table, keyed by the local mapped player id. The
    // id that matches it goes to the ally bar and the other id goes to the enemy bar.
    int localTeamId = battleContext.battleModel.battle.progress.teams[battleContext.battleModel.localMappedPlayerId].teamId;
    foreach (int teamId in teams.Keys)
    {
      if (localTeamId == teamId)
      {
        allyCollectBar.teamId = teamId;
        allyCollectBar.Init();
      }
      else
      {
        enemyCollectBar.teamId = teamId;
        enemyCollectBar.Init();
      }
    }

    // Gives the hold time in whole seconds. The product is formed before the integer division, so
    // 50 ms ticks and 150 hold ticks give 7500 / 1000 = 7.
    allyCompleteMsg = string.Format(localisation.GetTranslation("SelfHoldXSecs"), battleContext.battleModel.tickConstants.tickIntervalMs * winCondition.holdToWinTicks / 1000);
    enemeyCompleteMsg = localisation.GetTranslation("EnemyCollectEnoughLoots");
  }

  public override void Init(long targetTick, bool isReplayMode, System.Action callback)
  {
    timeText.text = string.Empty;

    StartCoroutine(ShowBattleMessage(string.Format(localisation.GetTranslation("WinCondition_EssenceMine"), winCondition.totalLootToCollect)));
  }

  public override void UpdatePlayerUI()
  {
    HoldCountDownUpdate();
    ShowLastMinuteAndSpellBoostMsgs();

    BattleModel battleModel = battleContext.battleModel;
    // A team with no progress entry yet counts as zero.
    int allyScroe = 0;
    if (battleModel.battle.progress.teamProgress.ContainsKey(allyCollectBar.teamId))
    {
      allyScroe = battleModel.battle.progress.teamProgress[allyCollectBar.teamId].battleTeamScore;
    }

    int enemyscore = 0;
    if (battleModel.battle.progress.teamProgress.ContainsKey(enemyCollectBar.teamId))
    {
      enemyscore = battleModel.battle.progress.teamProgress[enemyCollectBar.teamId].battleTeamScore;
    }

    allyCollectBar.UpdateBar(allyScroe);
    enemyCollectBar.UpdateBar(enemyscore);

    // A score equal to the target counts as complete. The marker hides again if the score later
    // drops below the target.
    bool isAllyCompleted = allyScroe >= winCondition.totalLootToCollect;
    allyCompletedBar.SetActive(isAllyCompleted);
    showedAllyCompletion = ShowWarningMessage(isAllyCompleted, showedAllyCompletion, allyCompleteMsg);

    bool isEnemyCompleted = enemyscore >= winCondition.totalLootToCollect;
    enemyCompletedBar.SetActive(isEnemyCompleted);
    showedEnemyCompletion = ShowWarningMessage(isEnemyCompleted, showedEnemyCompletion, enemeyCompleteMsg);
  }

  /// <summary>
  /// Returns the new flag value, which is true while completed and false otherwise. The message
  /// starts only on the call where completed is true and the flag is still false.
  /// </summary>
  private bool ShowWarningMessage(bool completed, bool showed, string message)
  {
    if (completed)
    {
      if (!showed)
      {
        StartCoroutine(ShowBattleMessage(message));
      }
      return true;
    }
    return false;
  }


  /// <summary>
  /// While no player-forced end tick is set and the tick is still below battleCountDownTick, any
  /// running countdown is torn down. Otherwise a countdown starts once. It runs to the earlier of
  /// the battle duration and a positive forced end tick; for example, a duration of 6000 and a
  /// forced end of 4500 give 4500.
  /// </summary>
  protected void HoldCountDownUpdate()
  {
    if (battleContext.battleModel.battle.progress.battleEndByPlayerTick <= 0 && battleContext.battleModel.tickConstants.battleCountDownTick > battleContext.battleModel.battle.progress.tickNum)
    {
      if (endCountRoutine != null)
      {
        OnCountDownStopped();

        timeText.text = string.Empty;
        // The countdown is stopped on the same coroutine repository that started it.
        battleContext.coroutineRepository.StopCoroutine(endCountRoutine);
        endCountRoutine = null;

        if (IsTweening())
        {
          DG.Tweening.DOTween.Kill(countTweenId);
        }
      }
    }
    else
    {
      if (endCountRoutine == null)
      {
        int endCountTick = battleContext.battleModel.tickConstants.durationInTicks;
        if (battleContext.battleModel.battle.progress.battleEndByPlayerTick > 0 && battleContext.battleModel.battle.progress.battleEndByPlayerTick < endCountTick)
        {
          endCountTick = battleContext.battleModel.battle.progress.battleEndByPlayerTick;
        }

        endCountRoutine = battleContext.coroutineRepository.StartCoroutine(CountDown(endCountTick));
      }
    }
  }

  public override void OnCountDownStarted()
  {

  }

  public override void OnCountDownStopped()
  {

  }
}
