/*
 * Runs the spell tutorial stage. InitState stops the player's snake, snapshots the destroyable
 * obstacles, and spawns three stationary NPCs near locationMarker1 with auto attack blocked. It
 * then chains three dialogs that reset the leader's spell cooldown, show the spell button arrow
 * and unblock the NPCs. IsInited returns canMove, which is set only at the end of that chain.
 * Process resets the cooldown whenever no spell is active. When every spawned NPC is dead and no
 * spell is active, it shows a completion dialog whose callback removes the snapshot obstacles
 * before the stage moves to MoveToMarker.
 */
using UnityEngine;
using System.Collections.Generic;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig;

public class TriggerSpellTutorialStateHandler : TutorialStateHandler
{
    public bool canMove { get; private set; }
    public List<ObstacleTO> obstacles;
    private int initKilledNPCs = 0;
    private int numOfNPCs = 0;
    private int battleDurationInTicks;
    private bool moveToNextState;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        canMove = false;
        playerSnake.isStopped = true;
        initKilledNPCs = battleContext.progress.numOfKilledNPCSnakes;
        // This must be stored before the AddNPC calls below, because AddNPC copies
        // battleDurationInTicks into each NPC hero's auto-attack block.
        battleDurationInTicks = battleContext.tickConstants.mapTemplate.battleDurationInTicks;
        foreach (var hero in playerSnake.heroes)
        {
            hero.noAutoAttackUntilTick = battleDurationInTicks;
        }

        // The method only copies the obstacles with isDestroyable into the obstacles field. No
        // flag on them is changed; the snapshot is used later by RemoveAllDestroyableObstacles.
        FindAllDestroyableObstaclesAndMarkAsNot(battleContext.progress.destructableObstacles);

        List<SnakeTO> npcs = new List<SnakeTO>();
        npcs.Add(AddNPC(battleContext, tutorialConfig, tutorialConfig.locationMarker1 + new LongPosition(600, 6000)));
        npcs.Add(AddNPC(battleContext, tutorialConfig, tutorialConfig.locationMarker1 + new LongPosition(-600, 6000)));
        npcs.Add(AddNPC(battleContext, tutorialConfig, tutorialConfig.locationMarker1 + new LongPosition(0, 5500)));

        battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Trigger_Spell_1", tutorialConfig.defaultDialogIcon, true, delegate
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Trigger_Spell_2", tutorialConfig.defaultDialogIcon, true, delegate
            {
                battleContext.actionEvents.Enqueue(new PauseTutorial());
                // Writing 0 makes the leader's spell available right away.
                playerSnake.GetSnakeLeader().nextSpellAvailableTick = 0;
                battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Trigger_Spell_3", tutorialConfig.defaultDialogIcon, true, delegate
                {
                    battleContext.actionEvents.Enqueue(new ShowOrHideSpellButtonTutorialArrow(true, 0));
                    foreach (var npc in npcs)
                    {
                        foreach (var hero in npc.heroes)
                        {
                            hero.noAutoAttackUntilTick = 0;
                        }
                    }

                    canMove = true;
                }));
            }));
        }));
    }

    private SnakeTO AddNPC(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, LongPosition pos)
    {
        // Each NPC uses the stationary template and behaviour, and its heroes stay unable to auto
        // attack until the third dialog's callback writes 0.
        SnakeTO snake = battleContext.repositoryFactory.tutorialService.AddTutorialSnake(battleContext, pos, Direction.South, tutorialConfig.stationaryNPCTemplateId, 1, tutorialConfig.stionaryNPCBahaviourId, true);
        foreach (var hero in snake.heroes)
        {
            hero.noAutoAttackUntilTick = battleDurationInTicks;
        }
        numOfNPCs++;
        return snake;
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        // The completion branch needs all spawned NPCs killed since the baseline and no active
        // spell. It then hides the current message and the spell arrow before the completion
        // dialog.
        if (moveToNextState)
        {
            return TutorialStage.MoveToMarker;
        }
        else if (battleContext.progress.numOfKilledNPCSnakes == initKilledNPCs + numOfNPCs && battleContext.progress.activeSpells.Count == 0)
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new HideTutorialMsg());
            battleContext.actionEvents.Enqueue(new ShowOrHideSpellButtonTutorialArrow(false, 0));
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Trigger_Spell_Complete", tutorialConfig.defaultDialogIcon, true, delegate
            {
                RemoveAllDestroyableObstacles(battleContext);

                moveToNextState = true;
            }));
        }
        // Whenever no spell is active, the leader's cooldown is reset, so the player can cast
        // again at once during this stage.
        if (battleContext.progress.activeSpells.Count == 0)
        {
            playerSnake.GetSnakeLeader().nextSpellAvailableTick = 0;
        }

        return TutorialStage.TriggerSpell;
    }

    private void FindAllDestroyableObstaclesAndMarkAsNot(List<ObstacleTO> destructableObstacles)
    {
        obstacles = new List<ObstacleTO>();
        foreach (var obstacle in destructableObstacles)
        {
            if (obstacle.isDestroyable)
            {
                obstacles.Add(obstacle);
            }
        }
    }

    /// <summary>
    /// The method relies on the snapshot taken in InitState. Each entry is marked destroyed with an
    /// event if it is not already destroyed, and its collision entry and list entry are removed.
    /// The field is left null afterwards.
    /// </summary>
    public void RemoveAllDestroyableObstacles(BattleProcessContext battleContext)
    {
        foreach (var item in obstacles)
        {
            if (!item.isDestroyed)
            {
                item.isDestroyed = true;
                battleContext.actionEvents.Enqueue(new DestroyObstacleEvent(item.id));
            }
            battleContext.attackBlockingCollisionRepository.DestroyItem("DestructibeObstacleNG:" + item.id);
            battleContext.progress.destructableObstacles.Remove(item);
        }
        obstacles.Clear();
        obstacles = null;
    }

    public bool IsInited()
    {
        return canMove;
    }
}
