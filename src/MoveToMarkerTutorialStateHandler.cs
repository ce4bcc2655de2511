/*
 * Runs the free-move stage. InitState lets the stopped snake move again, places a marker at
 * locationMarker2, shows a dialog and draws a line from the leader to the marker. Process returns
 * DefendTower as soon as the marker item has been removed from progress.items.
 */
using UnityEngine;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;

public class MoveToMarkerTutorialStateHandler : TutorialStateHandler
{
    private int markerId;
    private bool inited = false;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        playerSnake.isStopped = false;
        ItemTO markerItemTO = battleContext.repositoryFactory.tutorialService.AddTutorialItem(battleContext, tutorialConfig.locationMarker2, tutorialConfig.locationMarkerId, false);
        // The marker's item id is what Process checks against progress.items; the stage ends when
        // it is no longer present.
        markerId = markerItemTO.id;

        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Free_Move_1", tutorialConfig.defaultDialogIcon, true, delegate {
            inited = true;
        }));
        battleContext.actionEvents.Enqueue(new PlayLineConnectEffectEvent("ObjectsConnection", playerSnake.GetSnakeLeader().heroId, markerId, -1, false));
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        if (battleContext.progress.items.ContainsKey(markerId) == false)
        {
            return TutorialStage.DefendTower;
        }
        return TutorialStage.MoveToMarker;
    }

    public bool IsInited()
    {
        return inited;
    }
}
