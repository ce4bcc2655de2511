/*
 * Runs the opening wait stage. InitState stops the player's snake and blocks auto attack for
 * player heroes, towers and bases until the battle's length in ticks, then marks itself inited at
 * once. Process returns WaitingToStartTutorial, queuing a pause and the start dialog, until the
 * dialog's callback sets moveToNextState; the next call then returns SwipeInput.
 */
using UnityEngine;
using snake.gameconfig.tutorial;
using snake.model;
using snake.model.items;
using snake.model.tutorial;

public class WaitForStartTutorialStateHandler : TutorialStateHandler
{
    private bool inited = false;
    private bool moveToNextState;

    public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        battleContext.actionEvents.Enqueue(new PauseTutorial());
        playerSnake.isStopped = true;
        int noAutoAttack = battleContext.tickConstants.mapTemplate.battleDurationInTicks;
        foreach(var hero in playerSnake.heroes)
        {
            hero.noAutoAttackUntilTick = noAutoAttack;
        }
        foreach (var hero in battleContext.progress.towers)
        {
            hero.noAutoAttackUntilTick = noAutoAttack;
        }
        foreach (var hero in battleContext.progress.bases)
        {
            hero.noAutoAttackUntilTick = noAutoAttack;
        }
        inited = true;
    }

    public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
    {
        if (moveToNextState)
        {
            return TutorialStage.SwipeInput;
        }
        // This block is reached only while moveToNextState is false, because the earlier branch
        // returns. A pause and the start dialog are queued on each such call.
        if (!moveToNextState)
        {
            battleContext.actionEvents.Enqueue(new PauseTutorial());
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Start", tutorialConfig.defaultDialogIcon, true, delegate
            {
                moveToNextState = true;
            }));
        }
        return TutorialStage.WaitingToStartTutorial;
    }

    public bool IsInited()
    {
        return inited;
    }
}
