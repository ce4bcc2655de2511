/*
 * Runs the dash stage of the battle tutorial. InitState pauses the game, blocks the player's auto
 * attack and places a location marker at the dash target. It then queues a dialog whose callback
 * clears the snake's dizziness and spell cooldown, and shows a second message with a swipe-up
 * hint. DashComplete hides that hint and arms the exit, and Process then moves on to the enemy
 * tower stage once the marker item is gone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig;

public class DashTutorialStateHandler : TutorialStateHandler
{
    private int markerId = 0;
    private bool inited = false;
    public bool dashTriggered = false;
    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        // Each player hero's noAutoAttackUntilTick is set to the battle's length in ticks, which
        // keeps auto attack off until a later stage writes 0.
        int noAutoAttack = battleContext.tickConstants.mapTemplate.battleDurationInTicks;
        foreach (var hero in playerSnake.heroes)
        {
            hero.noAutoAttackUntilTick = noAutoAttack;
        }

        ItemTO markerItemTO = battleContext.repositoryFactory.tutorialService.AddTutorialItem(battleContext, tutorialConfig.dashToLocation, tutorialConfig.locationMarkerId, false);
        // The id is kept so Process can tell when this marker has left progress.items.
        markerId = markerItemTO.id;

        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Dash_1", tutorialConfig.defaultDialogIcon, true, delegate
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            playerSnake.isDizzy = false;
            playerSnake.nextSpellAvailableTick = 0;
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Dash_2", tutorialConfig.defaultDialogIcon, false, null));
            battleContext.actionEvents.Enqueue(new ShowTutorialPrefab(TutorialAdditionalInfo.UIHandSwipeUp, false, null));
            inited = true;
        }));
        battleContext.actionEvents.Enqueue(new PlayLineConnectEffectEvent("ObjectsConnection", playerSnake.GetSnakeLeader().heroId, markerId, -1, false));
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        // Both conditions must hold. dashTriggered is set only by DashComplete, so a marker that
        // disappears before that call keeps the stage at Dash.
        if (dashTriggered && !battleContext.progress.items.ContainsKey(markerId))
        {
            return TutorialStage.DestroyEnemyTower;
        }
        return TutorialStage.Dash;
    }

    public void DashComplete(Queue<ActionEvent> actionEvents)
    {
        actionEvents.Enqueue(new HideTutorialMsg());
        actionEvents.Enqueue(new HideTutorialPrefab());
        dashTriggered = true;
    }

    public bool IsInited()
    {
        return inited;
    }
}
