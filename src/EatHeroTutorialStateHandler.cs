/*
 * Runs the hero-collecting stage of the battle tutorial. InitState spawns a hero item and shows a
 * crossing hint alongside a right-swipe hand prefab. Process first waits for the player's snake to
 * move past the first obstacle, then waits until the item is no longer among the battle items. The
 * obstacle list must be assigned from outside before Process runs. When the stage finishes, a
 * message callback re-adds those obstacles as destructible ones and sets the flag that makes the
 * next Process call return EndBattleTutorial.
 */
using System.Collections.Generic;
using snake.model;
using snake.model.items;
using snake.model.tutorial;
using snake.gameconfig.tutorial;

public class EatHeroTutorialStateHandler : TutorialStateHandler
{
	/// <summary>
	/// Only index 0 and AddDestroyableObstaclesBack read this, and it must stay non-empty until the
	/// player has passed that obstacle.
	/// </summary>
	public List<ObstacleTO> obstacles;
	public bool swipedToRight = false;
	private int spawnBoxId1;
	public bool showIntMsg = true;
	private bool moveToNextState = false;
	private bool inited = false;
	private bool passTheWall = false;
	
	public EatHeroTutorialStateHandler() {}

	public void InitState(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
	{
		inited = true;
		battleContext.actionEvents.Enqueue(new PauseTutorial());
		foreach (var hero in playerSnake.heroes) 
        {
            hero.noAutoAttackUntilTick = 0;
        }
		spawnBoxId1 = AddHeroItem(battleContext, tutorialConfig, tutorialConfig.heroPosition);
		battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Cross_Wall", tutorialConfig.defaultDialogIcon, 
			true, () => 
			{
				battleContext.actionEvents.Enqueue(new HideTutorialPrefab());
            }));
		battleContext.actionEvents.Enqueue(new ShowTutorialPrefab(TutorialAdditionalInfo.UIHandSwipeRight));
	}

	public TutorialStage Process(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, SnakeTO playerSnake)
	{
		if(moveToNextState)
		{
			return TutorialStage.EndBattleTutorial;
		}
		// The x comparison runs only while both flags allow it, so after showIntMsg turns false
		// the list, later set to null, is never indexed.
		if(showIntMsg && !passTheWall && playerSnake.snakePosition.x > obstacles[0].position.x)
		{
			showIntMsg = false;
			battleContext.actionEvents.Enqueue(new PauseTutorial());
			battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Collect_Hero", tutorialConfig.defaultDialogIcon, 
				true, () => { passTheWall = true; }));
		}
		// The item id being absent from progress.items counts as collected. Clearing passTheWall
		// makes this block queue its message only once.
		if(passTheWall && !battleContext.progress.items.ContainsKey(spawnBoxId1))
		{
			passTheWall = false;
			battleContext.actionEvents.Enqueue(new PauseTutorial());
			battleContext.actionEvents.Enqueue(new ShowTutorialMsg("Tutorial_Battle_Collect_Hero_Complete_1", tutorialConfig.collectHeroDialogIcon, 
				true, () => 
				{
					AddDestroyableObstaclesBack(battleContext);
					moveToNextState = true;
				}));
		}
		
		return TutorialStage.EatHero;
	}

	private int AddHeroItem(BattleProcessContext battleContext, GameTutorialConfig tutorialConfig, snake.gameconfig.LongPosition pos)
	{
		var tutorialService = battleContext.repositoryFactory.tutorialService;
		var heroItem = tutorialService.AddTutorialItem(battleContext, pos, tutorialConfig.heroItemId, true );
		return heroItem.id;
	}

	private void AddDestroyableObstaclesBack(BattleProcessContext battleContext)
  {
    foreach (ObstacleTO obstacleTO in this.obstacles)
    {
      // Each obstacle gets a fresh id from progress, because it is registered under that id in the
      // collision repository and in the client event.
      obstacleTO.id = battleContext.progress.NextObstacleId();
      obstacleTO.isDestroyed = false;
      battleContext.progress.destructableObstacles.Add(obstacleTO);
      battleContext.attackBlockingCollisionRepository.AddCollidableObject(new DestructibleObstacleNGCollidable(obstacleTO.id, obstacleTO.position, 500L));
	  battleContext.actionEvents.Enqueue(new AddDestructibleObstacleEvent(obstacleTO));
    }
    this.obstacles.Clear();
    this.obstacles = null;
  }

	public void HideMsgAndArrow(Queue<ActionEvent> actionEvents)
	{
		actionEvents.Enqueue(new HideTutorialMsg());
		actionEvents.Enqueue(new HideTutorialPrefab());
		swipedToRight = true;
	}

	public bool IsInited()
	{
		return inited;
	}
}
