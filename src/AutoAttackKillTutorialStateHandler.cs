/*
 * Runs the auto-attack stage of the battle tutorial. InitState spawns one stationary NPC snake and
 * re-enables the player's auto attack. Process is then called repeatedly: it spawns a second NPC
 * once the first is gone, and hands off to the Dash stage after the second is gone too. A flag set
 * only inside a message callback controls the handoff, so the stage changes on the first Process
 * call after that callback runs.
 */
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig.tutorial;

public class AutoAttackKillTutorialStateHandler : TutorialStateHandler
{
	private int npc1SnakeId;
	/// <summary>
	/// Zero means the second NPC has not been spawned yet, and Process uses that to tell its two
	/// phases apart.
	/// </summary>
	private int npc2SnakeId;

	/// <summary>
	/// Process checks this first, so the switch to Dash happens on the call after the callback sets
	/// it.
	/// </summary>
	private bool moveToNextState = false;
	private bool inited = false;

	public AutoAttackKillTutorialStateHandler() {}

	public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
	{
		inited = true;
		battleContext.actionEvents.Enqueue(new PauseTutorial());
		var tutorSnake1 = battleContext.repositoryFactory.tutorialService.AddTutorialSnake(
            battleContext, tutorialConfig.autoKillNpcPosition, snake.gameconfig.Direction.South, tutorialConfig.stationaryNPCTemplateId, tutorialConfig.stationaryNPCLevel,
			tutorialConfig.stionaryNPCBahaviourId, true);
		npc1SnakeId = tutorSnake1.snakeId;
        foreach (var hero in playerSnake.heroes) 
        {
            // A limit of zero lifts the auto-attack block so these heroes can attack the NPC; the
            // Collide stage sets it to the battle length.
            hero.noAutoAttackUntilTick = 0;
		}
		// The second hint is enqueued from this message's callback, so it is queued only once that
		// callback runs.
		battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Kill_Minion_1", tutorialConfig.defaultDialogIcon,
        true, () => 
        {
            battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Kill_Minion_2", tutorialConfig.defaultDialogIcon));
		}));
	}

	public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
	{
		if(moveToNextState)
		{
			return TutorialStage.Dash;
		}
		var tutorialService = battleContext.repositoryFactory.tutorialService;
		if(npc2SnakeId == 0 && !moveToNextState && !tutorialService.IsTutorialNpcStillAlive(battleContext.progress.snakes, npc1SnakeId))
		{
			battleContext.actionEvents.Enqueue(new PauseTutorial());
			var tutorSnake2 = tutorialService.AddTutorialSnake(
				battleContext, tutorialConfig.autoKillNpc2Position, snake.gameconfig.Direction.South, tutorialConfig.stationaryNPCTemplateId, tutorialConfig.stationaryNPCLevel,
				tutorialConfig.stionaryNPCBahaviourId, true);
			npc2SnakeId = tutorSnake2.snakeId;
			battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Kill_Minion_3", tutorialConfig.defaultDialogIcon));
		}
		if(npc2SnakeId != 0 && !moveToNextState && !tutorialService.IsTutorialNpcStillAlive(battleContext.progress.snakes, npc2SnakeId))
		{
			battleContext.actionEvents.Enqueue(new PauseTutorial());
			battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Kill_Minion_Complete", tutorialConfig.defaultDialogIcon, 
			true, () => 
			{
				moveToNextState = true;
			}));
		}
		return TutorialStage.AutoAttackKill;
	}

	public bool IsInited()
	{
		return inited;
	}
}
