/*
 * Player area for the survive mode: one bar per player, a timer and a final countdown image. Bars
 * are found by mapped player id through a lookup filled in InitDependencies, and UpdatePlayerUI
 * marks a bar as killed once its player has died at least once.
 */
using System.Collections.Generic;
using snake.model;
using UnityEngine;
using UnityEngine.UI;

public class SurviveModePlayerUIArea : PlayerUIArea
{
    [SerializeField]
    CoopPlayerBar[] playerBars;

    [SerializeField]
    Image finalCountdown;

    Dictionary<int, CoopPlayerBar> playerBarLookup = new Dictionary<int, CoopPlayerBar>(); 
	
    public override void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        var appInit = battleContext.battleModel.battle.initSettings;
        var players = appInit.players;
        var localInit = appInit.GetPlayer(battleContext.battleModel.localMappedPlayerId);
        // Bar 0 always holds the local player; bars 1 onward take the settings list from its
        // second entry, so playerBars needs at least as many entries as there are players.
        InitPlayerBar(playerBars[0], localInit);

        for (int i = 1; i < players.Count; i++)
        {
            var player = players[i];
            InitPlayerBar(playerBars[i], player);
        }
    }

    private void InitPlayerBar(CoopPlayerBar playerBar, BattlePlayerInitTO playerInit)
    {
        playerBar.SetPlayer(battleContext, playerInit);
        // Keyed by the mapped player id that UpdatePlayerUI looks up; a later bar with the same id
        // replaces the earlier one.
        playerBarLookup[playerInit.mappedPlayerId] = playerBar;
    }
	
    public override void Init(long targetTick, bool isReplayMode, System.Action callback)
    {
		timeText.text = string.Empty;
        // The timer coroutine runs on the battle context, with the callback passed through to it.
        battleContext.StartCoroutine(battleContext.battleViewService.Timer_Routine(battleContext.battleModel, targetTick, false, timeText, callback));
	}

    public override void UpdatePlayerUI()
    {
        var appModel = battleContext.battleModel;
        var players = battleContext.battleModel.battle.initSettings.players;
        for (int i = 0; i < players.Count; i++)
        {
            var player = players[i];
            var playerProgress = appModel.battle.progress.playerProgress[player.mappedPlayerId];

            if (playerProgress.numberOfTimesDied > 0)
            {
                playerBarLookup[player.mappedPlayerId].SetPlayerKilled();
            }
        }
    }

    public override void OnCountDownStarted()
    {
        // The image is hidden while the countdown runs and shown again when it stops.
        finalCountdown.gameObject.SetActive(false);
    }
    
    public override void OnCountDownStopped()
    {
        finalCountdown.gameObject.SetActive(true);
    }
}
