/*
 * Ends the battle unless a revive can still follow. In single-player sessions on single-player
 * maps it pauses time and, if the local snake has no heroes left, offers a revive popup instead of
 * ending. Replays skip ending while recorded revive events lie ahead. OnRevivePressed resumes play
 * and queues a local revive event, and EndBattle closes the session at tickAtEnd.
 */
using snake.model;

public class BattleEndEvent : ActionEvent
{
  public int tickAtEnd;

  public BattleEndEvent(int tickAtEnd)
  {
    this.tickAtEnd = tickAtEnd;
  }

  public override void DoView()
  {
    // With no session there is nothing to end or pause.
    if (battleSession == null)
    {
      return;
    }

    if (battleSession is BattleSinglePlayerManager && battleModel.tickConstants.mapTemplate.isSinglePlayerMap)
    {
      BattleHud battleHud = battleSession.GetBattleHud();
      // While the revive popup is on screen, later end events return at once, so a second popup is
      // not opened.
      if (battleHud.isReviveShown)
      {
        return;
      }

      this.PauseGame();

      var localPlayerSnake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId);
      if (localPlayerSnake == null)
      {
        return;
      }

      // An empty hero list leaves the choice to the player. The full popup can also end the battle
      // through EndBattle, while the tutorial popup only offers revive. Time stays paused until
      // OnRevivePressed unpauses it.
      if (localPlayerSnake.heroes.Count == 0)
      {
        if (actionEventServiceRepository.localPlayer.HasFinishedTutorial())
        {
          actionEventServiceRepository.battleUIService.ShowRevivePopup(OnRevivePressed, EndBattle);
        }
        else
        {
          actionEventServiceRepository.battleUIService.ShowTutorialRevivePopup(OnRevivePressed);
        }
        return;
      }
    }

    if (battleSession is BattleReplayManager)
    {
        var replayManager = (BattleReplayManager) battleSession;
        // A revive recorded after the current tick means the recorded battle goes on, so the end
        // is not shown yet.
        if (replayManager.recording.events.AreThereReviveEventsAfterTick(battleModel.GetCurrentTickNum())) {
            return;
        }
    }

    EndBattle();
  }

  private void PauseGame()
  {
    actionEventServiceRepository.battleTimeMultiplier.Pause();
  }

  private void UnpauseGame()
  {
    actionEventServiceRepository.battleTimeMultiplier.Unpause();
  }
  
  /// <summary>
  /// Runs as the revive callback of either popup.
  /// </summary>
  private void OnRevivePressed()
  {
    battleView.shouldUpdate = true;
    UnpauseGame();
    
    actionEventServiceRepository.battleViewService.MoveAllHeroes(battleView);
    actionEventServiceRepository.battleUIService.EnableRespawnDialog();
    ReviveLocalPlayerSnake();
  }

  private void ReviveLocalPlayerSnake()
  {
    var battleConfig = battleRepositoryFactory.battleConfigHandler.config.root;
    // The revive is stamped with the current tick, the configured ticks per batch and the next
    // event sequence id, then added as a local battle event.
    var reviveSnakeEvent = battleRepositoryFactory.battleEventFactory.ReviveSnake(battleModel.localMappedPlayerId, battleModel.GetCurrentTickNum(), battleConfig.battleConfig.battleTicksPerBatch, battleModel.NextEventSeqId());
    battleModel.AddLocalBattleEvent(reviveSnakeEvent);
  }

  private void EndBattle()
  {
    battleSession.EndBattle(tickAtEnd);
    actionEventServiceRepository.battleViewService.IdleAllHeroes(battleView);
    actionEventServiceRepository.battleUIService.DisableRespawnDialog();
  }
}
