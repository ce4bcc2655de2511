/*
 * Runs the final tutorial stage. InitState lets every base auto attack and finds the enemy base.
 * After the first dialog it spawns a boss and two minions near that base, and after the second
 * dialog it unblocks the player's heroes. Process queues a completion dialog once at most one base
 * remains, and it never returns any stage other than EndBattleTutorial.
 */
using UnityEngine;
using System;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig;

public class EndBattleTutorialStateHandler : TutorialStateHandler
{
    private bool inited = false;
    private bool displayedLastMsg;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        LongPosition enemyBasePos = new LongPosition();
        // Every base, the player's own included, gets its block cleared. The position of the last
        // base that belongs to another player is kept, or the default if there is no such base.
        foreach (var baseHero in battleContext.progress.bases)
        {
            baseHero.noAutoAttackUntilTick = 0;
            if (baseHero.mappedPlayerId != playerSnake.mappedPlayerId)
            {
                enemyBasePos = baseHero.position;
            }
        }
        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_End_1", tutorialConfig.defaultDialogIcon, true, delegate
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            SnakeTO bossNpcSnake = AddNPC(battleContext, tutorialConfig, enemyBasePos + new LongPosition(0, 1500), tutorialConfig.bossNPCTemplateId);
            // Only the first spawned snake is flagged as a boss. This AddNPC returns the snake
            // and, unlike the other stages, keeps no spawn count.
            bossNpcSnake.isBossSnake = true;
            AddNPC(battleContext, tutorialConfig, enemyBasePos + new LongPosition(1500, 1000), tutorialConfig.minionNPCTemplateId2);
            AddNPC(battleContext, tutorialConfig, enemyBasePos + new LongPosition(-1500, 1000), tutorialConfig.minionNPCTemplateId2);

            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_End_2", tutorialConfig.bossNPCDialogIcon, true, delegate
            {
                foreach (var hero in playerSnake.heroes)
                {
                    hero.noAutoAttackUntilTick = 0;
                }
                inited = true;
            }));
        }));
    }

    private SnakeTO AddNPC(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, LongPosition pos, string minionTemplate)
    {
        return battleContext.repositoryFactory.tutorialService.AddTutorialSnake(battleContext, pos, Direction.South, minionTemplate, 1, tutorialConfig.npcBehaviourId, false);
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        // The condition depends on the number of bases, not on kills. displayedLastMsg becomes
        // true only in the dialog's callback.
        if (!displayedLastMsg && battleContext.progress.bases.Count <= 1)
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_End_Complete", tutorialConfig.bossNPCDialogIcon, true, delegate
            {
                displayedLastMsg = true;
            }));
        }
        return TutorialStage.EndBattleTutorial;
    }

    public bool IsInited()
    {
        return inited;
    }
}
