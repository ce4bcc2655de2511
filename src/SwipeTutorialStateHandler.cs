/*
 * Runs the swipe-input stage. InitState places a marker at locationMarker1, shows a message with a
 * swipe-right hint, sets expectedSwipe to East and marks itself inited at once. Process switches
 * the hint to swipe up when the snake reaches the marker's x. Once the marker item is gone, it
 * queues a closing dialog once, and after its callback it returns AttackWave.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig;

public class SwipeTutorialStateHandler : TutorialStateHandler
{
    private int markerId = 0;
    private bool inited = false;
    public bool needToWait = true;
    public Direction expectedSwipe;
    private bool moveToNextState;
    private bool finalMsgQueued;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        ItemTO markerItemTO = battleContext.repositoryFactory.tutorialService.AddTutorialItem(battleContext, tutorialConfig.locationMarker1, tutorialConfig.locationMarkerId, false);
        markerId = markerItemTO.id;
        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Swipe_1", tutorialConfig.defaultDialogIcon, false, null));
        battleContext.actionEvents.Enqueue(new ShowTutorialPrefab(TutorialAdditionalInfo.UIHandSwipeRight, false, null));
        expectedSwipe = Direction.East;
        battleContext.actionEvents.Enqueue(new PlayLineConnectEffectEvent("ObjectsConnection", playerSnake.GetSnakeLeader().heroId, markerId, -1, false));
        inited = true;
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        if (moveToNextState)
        {
            return TutorialStage.AttackWave;
        }
        // Setting expectedSwipe to North inside this branch makes the branch run only once. For
        // example, with the marker at x = 5000, the first tick with x >= 5000 switches the hint,
        // and later ticks skip it.
        if (playerSnake.snakePosition.x >= tutorialConfig.locationMarker1.x && expectedSwipe == Direction.East)
        {
            needToWait = true;
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Swipe_2", tutorialConfig.defaultDialogIcon, false, null));
            battleContext.actionEvents.Enqueue(new ShowTutorialPrefab(TutorialAdditionalInfo.UIHandSwipeUp, false, null));
            expectedSwipe = Direction.North;
        }


        // finalMsgQueued ensures the pause and closing dialog are queued only on the first tick
        // the marker is missing. moveToNextState then waits for the dialog's callback.
        if (battleContext.progress.items.ContainsKey(markerId) == false && !finalMsgQueued)
        {
            finalMsgQueued = true;
            battleContext.actionEvents.Enqueue(new PauseTutorial());

            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Swipe_3", tutorialConfig.defaultDialogIcon, true, delegate
            {
                moveToNextState = true;
            }));
        }
        return TutorialStage.SwipeInput;
    }

    public void HideMsgAndArrow(Queue<ActionEvent> actionEvents)
    {
        actionEvents.Enqueue(new HideTutorialMsg());
        actionEvents.Enqueue(new HideTutorialPrefab());
    }

    public bool IsInited()
    {
        return inited;
    }
}
