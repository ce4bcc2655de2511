/*
 * Shows a battle decided by lives. InitDependencies creates one element per starting player from
 * the ally or enemy prefab, places it under the matching parent, and keys it by mapped player id.
 * Each UpdatePlayerUI call pushes every player's death count to that player's element. It shows a
 * last-life warning once, when the local player is down to one life.
 */
using System.Collections.Generic;
using UnityEngine;
using snake.gameconfig.wins;
using snake.model;
using common;

public class KillPlayerModePlayerUIArea : PlayerUIArea
{
  [SerializeField]
  private KillPlayerElement allyPlayerPrefab;
  [SerializeField]
  private KillPlayerElement enemyPlayerPrefab;
  [SerializeField]
  private Transform allyPlayerParent;
  [SerializeField]
  private Transform enemyPlayerParent;

  private bool showedLastLife;

  private Dictionary<int, KillPlayerElement> playerViews = new Dictionary<int, KillPlayerElement>();

  public override void InitDependencies(BattleContext battleContext)
  {
    base.InitDependencies(battleContext);

    PlayerTeamTO playerTo = battleContext.battleModel.battle.progress.teams[battleContext.battleModel.localMappedPlayerId];

    List<BattlePlayerInitTO> players = battleContext.battleModel.battle.initSettings.players;
    for (int i = 0; i < players.Count; ++i)
    {
      BattlePlayerInitTO player = players[i];
      bool ally = battleContext.battleRepositoryFactory.battleInitSettingsHelper.IsLocalPlayerOrAlly(battleContext.battleModel, player.mappedPlayerId);
      // "Ally" includes the local player, so the local element uses the ally prefab and parent.
      KillPlayerElement playerView = Instantiate(ally ? allyPlayerPrefab : enemyPlayerPrefab);
      playerView.transform.SetParent(ally ? allyPlayerParent : enemyPlayerParent, false);

      playerView.SetPlayer(battleContext, player);

      playerViews[player.mappedPlayerId] = playerView;
    }
  }

  public override void Init(long targetTick, bool isReplayMode, System.Action callback)
  {
    timeText.text = string.Empty;

    // No last-seconds callback is passed, so this mode has no final countdown image.
    battleContext.StartCoroutine(battleContext.battleViewService.Timer_Routine(battleContext.battleModel, targetTick, false, timeText, callback));
    
    StartCoroutine(ShowBattleMessage(localisation.GetTranslation("WinCondition_KillLives")));
  }

  public override void UpdatePlayerUI()
  {
    ShowLastMinuteAndSpellBoostMsgs();

    BattleModel battleModel = battleContext.battleModel;
    List<BattlePlayerInitTO> players = battleModel.battle.initSettings.players;
    for (int i = 0; i < players.Count; ++i)
    {
      BattlePlayerInitTO playerInit = players[i];
      // Indexed directly, so the progress must hold an entry for every starting player.
      BattlePlayerOngoingTO ongoingTO = battleModel.battle.progress.playerProgress[playerInit.mappedPlayerId];
      playerViews[playerInit.mappedPlayerId].UpdatePlayerDeaths(ongoingTO.numberOfTimesDied);

      // The lives value is read after UpdatePlayerDeaths has run. For example, 3 lives and 2
      // deaths leave 1 and raise the warning, and the flag keeps it from showing again.
      if (!showedLastLife && ongoingTO.mappedPlayerId == battleModel.localMappedPlayerId && playerViews[playerInit.mappedPlayerId].GetLives() <= 1)
      {
        showedLastLife = true;
        StartCoroutine(ShowBattleMessage(localisation.GetTranslation("LastLifeLeft")));
      }
    }
  }

  public override void OnCountDownStarted() { }
  public override void OnCountDownStopped() { }
}
