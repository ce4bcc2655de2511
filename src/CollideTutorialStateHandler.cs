/*
 * Runs the collide stage of the battle tutorial. InitState places a stationary NPC snake that can
 * be collided with but never auto-attacks. Process waits until the player's snake stops, then
 * queues a message whose callback zeroes the NPC's hero hp and sets a flag, so the next Process
 * call returns AutoAttackKill.
 */
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig.tutorial;

public class CollideTutorialStateHandler : TutorialStateHandler
{
	private SnakeTO npcSnakeTO;
	private bool moveToNextState = false;
	private bool inited = false;
	private int battleDurationInTicks;

	public CollideTutorialStateHandler() {}

	public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
	{
		inited = true;
		battleContext.actionEvents.Enqueue(new PauseTutorial());
		// Using the whole battle length as the tick limit blocks the NPC's auto attack for the
		// entire battle.
		battleDurationInTicks = battleContext.tickConstants.mapTemplate.battleDurationInTicks;
		npcSnakeTO = battleContext.repositoryFactory.tutorialService.AddTutorialSnake(
            battleContext, tutorialConfig.collideLocation, snake.gameconfig.Direction.South, tutorialConfig.stationaryNPCTemplateId, tutorialConfig.stationaryNPCLevel,
			tutorialConfig.stionaryNPCBahaviourId, true);
		foreach(var npcHero in npcSnakeTO.heroes)
		{
			npcHero.noCollisionUntilTick = 0;
			npcHero.noAutoAttackUntilTick = battleDurationInTicks;
		}
		battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Collide_1", tutorialConfig.defaultDialogIcon));
	}

	public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
	{
		if(moveToNextState)
		{
			// By this point the callback has already set the NPC's hero hp to zero, so only the
			// stored reference is dropped.
			CleanUp();
			return TutorialStage.AutoAttackKill;
		}
		// This is reapplied on every call, so the player's heroes cannot auto-attack while this
		// stage runs.
		foreach (var hero in playerSnake.heroes) 
        {
            hero.noAutoAttackUntilTick = battleDurationInTicks;
		}
		if(playerSnake.isStopped)
		{
			battleContext.actionEvents.Enqueue(new PauseTutorial());
			battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Collide_2", tutorialConfig.defaultDialogIcon, 
				true, () => 
				{
					npcSnakeTO.isStopped = false;
					foreach(var npcHero in npcSnakeTO.heroes)
					{
						npcHero.hp = 0;
					}
					moveToNextState = true;
				})
			);
		}
		return TutorialStage.Collide;
	}
	private void CleanUp()
	{
		npcSnakeTO = null;
	}

	public bool IsInited()
	{
		return inited;
	}
}
