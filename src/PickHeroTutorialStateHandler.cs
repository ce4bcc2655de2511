/*
 * Runs the collect-hero stage. InitState blocks the player's auto attack, clears every
 * destructible obstacle, and places a hero item at heroPosition, linking it to the leader with a
 * line effect. Process shows a follow-up dialog once that item is gone, and returns
 * EndBattleTutorial after the dialog's callback sets moveToNextState. HideMsgAndArrow only queues
 * the hide events for the message and the hint prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig;

public class PickHeroTutorialStateHandler : TutorialStateHandler
{
    private int spawnBoxId1;
    private bool inited = false;
    private bool moveToNextState;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        int noAutoAttack = battleContext.tickConstants.mapTemplate.battleDurationInTicks;
        foreach (var hero in playerSnake.heroes)
        {
            hero.noAutoAttackUntilTick = noAutoAttack;
        }
        // Removal events are queued only for obstacles on the obstacleRow2YPos row.
        foreach (ObstacleTO obstacle in battleContext.progress.destructableObstacles)
        {
            if (obstacle.position.y == tutorialConfig.obstacleRow2YPos)
            {
                battleContext.actionEvents.Enqueue(new RemoveDestructibleObstacleEvent(obstacle));
                battleContext.actionEvents.Enqueue(new DestroyObstacleEvent(obstacle.id));
            }
        }

        // These two Clear calls empty the whole collision repository and the whole obstacle list,
        // not only that row. The list is cleared after the loop, so the foreach is not changed
        // while it iterates.
        battleContext.attackBlockingCollisionRepository.Clear();
        battleContext.progress.destructableObstacles.Clear();


        spawnBoxId1 = AddHeroItem(battleContext, tutorialConfig, tutorialConfig.heroPosition);
        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Collect_Hero_1", tutorialConfig.defaultDialogIcon, true, delegate
        {
            inited = true;
        }));
        battleContext.actionEvents.Enqueue(new PlayLineConnectEffectEvent("ObjectsConnection", playerSnake.GetSnakeLeader().heroId, spawnBoxId1, -1, false));
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        if (moveToNextState)
        {
            return TutorialStage.EndBattleTutorial;
        }
        // The stored spawnBoxId1 identifies the hero item. Its absence from progress.items
        // triggers the dialog, while the stage value stays PickHero until the callback runs.
        if (battleContext.progress.items.ContainsKey(spawnBoxId1) == false)
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Collect_Hero_2", tutorialConfig.collectHeroDialogIcon, true, delegate
            {
                moveToNextState = true;
            }));
        }
        return TutorialStage.PickHero;
    }

    private int AddHeroItem(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, LongPosition pos)
    {
        TutorialService tutorialService = battleContext.repositoryFactory.tutorialService;
        ItemTO markerItem = tutorialService.AddTutorialItem(battleContext, pos, tutorialConfig.heroItemId, true);
        return markerItem.id;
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
