/*
 * Runs the defend-tower stage. InitState records the kill count, spawns two minions and a boss
 * ahead of the player's own base, and chains four dialogs; the last dialog's callback lets the
 * player's base and heroes auto attack again. Process waits until every NPC spawned here has been
 * killed, then queues a closing dialog once. That dialog's callback removes the first row of
 * destructible obstacles and sets the flag that makes the next Process call return Dash.
 */
using UnityEngine;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig;

public class DefendTowerStateHandler : TutorialStateHandler
{
    private int initKilledNPCs = 0;
    private int numOfNPCs = 0;
    private bool inited = false;
    private bool moveToNextState;
    private bool finalMsgQueued = false;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        // This is a baseline, because the kill counter covers the whole battle. For example, with
        // 4 earlier kills and 3 NPCs spawned below, Process waits for a count of exactly 7.
        initKilledNPCs = battleContext.progress.numOfKilledNPCSnakes;
        LongPosition spawnPosition = new LongPosition();
        // The loop does not break, so the last base whose mappedPlayerId matches wins. If none
        // matches, the spawn stays at the default LongPosition.
        foreach (var baseHero in battleContext.progress.bases)
        {
            if (baseHero.mappedPlayerId == playerSnake.mappedPlayerId)
            {
                spawnPosition = baseHero.position;
            }
        }

        // The offsets are added to the base position, so the two minions stand side by side ahead
        // of the base and the boss stands further out between them.
        AddNPC(battleContext, tutorialConfig, spawnPosition + new LongPosition(1000, 3500), tutorialConfig.minionNPCTemplateId2);
        AddNPC(battleContext, tutorialConfig, spawnPosition + new LongPosition(-1000, 3500), tutorialConfig.minionNPCTemplateId2);
        AddNPC(battleContext, tutorialConfig, spawnPosition + new LongPosition(0, 4000), tutorialConfig.bossNPCTemplateId);

        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Defend_Tower_1", tutorialConfig.defaultDialogIcon, true, delegate
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Defend_Tower_2", tutorialConfig.defaultDialogIcon, true, delegate
            {
                battleContext.actionEvents.Enqueue(new PauseTutorial());
                battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Defend_Tower_3", tutorialConfig.bossNPCDialogIcon, true, delegate
                {
                    battleContext.actionEvents.Enqueue(new PauseTutorial());
                    battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Defend_Tower_4", tutorialConfig.bossNPCDialogIcon, true, delegate
                    {
                        // Only the player's own base has its auto-attack block lifted. Enemy bases
                        // keep whatever value they already had.
                        foreach (var baseHero in battleContext.progress.bases)
                        {
                            if (baseHero.mappedPlayerId == playerSnake.mappedPlayerId)
                            {
                                baseHero.noAutoAttackUntilTick = 0;
                            }
                        }

                        foreach (var hero in playerSnake.heroes)
                        {
                            hero.noAutoAttackUntilTick = 0;
                        }

                        inited = true;
                    }));
                }));
            }));
        }));
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        if (moveToNextState)
        {
            return TutorialStage.Dash;
        }

        if (!finalMsgQueued && battleContext.progress.numOfKilledNPCSnakes == initKilledNPCs + numOfNPCs)
        {
            // The pause and message are queued only once; later ticks wait for the dialog to
            // close and set moveToNextState.
            finalMsgQueued = true;
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Defend_Tower_5", tutorialConfig.defaultDialogIcon, true, delegate
            {
                // The loop runs backwards so that RemoveAt(i) does not shift obstacles that have
                // not been visited yet. Only obstacles whose y equals obstacleRow1YPos are
                // removed.
                for (int i = (battleContext.progress.destructableObstacles.Count - 1); i >= 0; i--)
                {
                    ObstacleTO obstacle = battleContext.progress.destructableObstacles[i];
                    if (obstacle.position.y == tutorialConfig.obstacleRow1YPos)
                    {
                        // Each removal queues view events and also drops the collision entry keyed
                        // by the obstacle id. This keeps the view and the attack-blocking
                        // collision data in step with the progress list.
                        battleContext.actionEvents.Enqueue(new RemoveDestructibleObstacleEvent(obstacle));
                        battleContext.actionEvents.Enqueue(new DestroyObstacleEvent(obstacle.id));
                        battleContext.attackBlockingCollisionRepository.DestroyItem("DestructibeObstacleNG:" + obstacle.id);
                        battleContext.progress.destructableObstacles.RemoveAt(i);
                    }
                }
                moveToNextState = true;
            }));
        }

        return TutorialStage.DefendTower;
    }

    private void AddNPC(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, LongPosition pos, string npcTemplate)
    {
        battleContext.repositoryFactory.tutorialService.AddTutorialSnake(battleContext, pos, Direction.South, npcTemplate, 1, tutorialConfig.npcBehaviourId, false);
        // numOfNPCs counts every call, and Process compares it against the kills made since
        // InitState.
        numOfNPCs++;
    }

    public bool IsInited()
    {
        return inited;
    }
}
