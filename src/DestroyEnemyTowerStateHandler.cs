/*
 * Runs the destroy-enemy-tower stage. InitState records the kill count, spawns two minions ahead
 * of a tower, and queues two dialogs; the second dialog's callback lets towers and player heroes
 * auto attack again. Process moves to PickHero only after no towers remain, every NPC spawned here
 * has been killed, and the closing dialog's callback has set moveToNextState.
 */
using UnityEngine;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig;

public class DestroyEnemyTowerStateHandler : TutorialStateHandler
{
    private int initKilledNPCs = 0;
    private int numOfNPCs = 0;
    private bool inited = false;
    private bool moveToNextState;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        initKilledNPCs = battleContext.progress.numOfKilledNPCSnakes;
        LongPosition spawnPosition = new LongPosition();
        // Without a break, the last tower in the list sets the spawn point. If there are no
        // towers, the default LongPosition is used.
        foreach (var towerHero in battleContext.progress.towers)
        {
            spawnPosition = towerHero.position;
        }

        AddNPC(battleContext, tutorialConfig, spawnPosition + new LongPosition(1000, 2000), tutorialConfig.minionNPCTemplateId2);
        AddNPC(battleContext, tutorialConfig, spawnPosition + new LongPosition(-1000, 2000), tutorialConfig.minionNPCTemplateId1);

        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Attack_Enemy_Tower_1", tutorialConfig.defaultDialogIcon, true, delegate
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Attack_Enemy_Tower_2", tutorialConfig.defaultDialogIcon, true, delegate
            {
                foreach (var towerHero in battleContext.progress.towers)
                {
                    towerHero.noAutoAttackUntilTick = 0;
                }
                foreach (var hero in playerSnake.heroes)
                {
                    hero.noAutoAttackUntilTick = 0;
                }
                inited = true;
            }));
        }));
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        if (moveToNextState)
        {
            return TutorialStage.PickHero;
        }
        // Both the tower list and the kill count must agree. For example, with a baseline of 7 and
        // 2 NPCs spawned, the closing dialog is queued only when no towers are left and the kill
        // count is exactly 9.
        if (battleContext.progress.towers.Count == 0 && battleContext.progress.numOfKilledNPCSnakes == initKilledNPCs + numOfNPCs)
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Attack_Enemy_Tower_3", tutorialConfig.defaultDialogIcon, true, delegate
            {
                moveToNextState = true;
            }));
        }

        return TutorialStage.DestroyEnemyTower;
    }

    private void AddNPC(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, LongPosition pos, string minionTemplate)
    {
        battleContext.repositoryFactory.tutorialService.AddTutorialSnake(battleContext, pos, Direction.South, minionTemplate, 1, tutorialConfig.npcBehaviourId, false);
        // numOfNPCs is the number of snakes spawned by this handler, which Process adds to the
        // kill baseline.
        numOfNPCs++;
    }

    public bool IsInited()
    {
        return inited;
    }
}
