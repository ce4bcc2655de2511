/*
 * Advances a battle one tick per call and can rewind it when an event arrives late. TickAllSnakes
 * first calls ReverseTick if the model asks for a revert. It then runs
 * TickAllSnakesWithoutRevertingCheck, which applies the events queued for the current tick,
 * advances snakes, projectiles, spells, tiles, collisions and fights in TickProgress, and then
 * removes dead heroes, towers and bases and handles snake death and respawn. All state flows
 * through a BattleProcessContext: the BattleOngoingTO progress, collision repositories, pooled
 * lookups and an ActionEvent queue read by the view. Random draws go through a seeded generator
 * with calls noted on the progress, which lets ReverseTick rebuild a past generator state before
 * replaying.
 */
using System;
using System.Collections.Generic;
using common;
using snake;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.action;
using snake.model.effects;
using snake.model.events;
using snake.model.spells;
using snake.model.tiles;

public class BattleLogicService
{
	/// <summary>
	/// Dependencies copied once from the repository factory in the constructor, so the service
	/// reuses the factory's instances rather than creating its own.
	/// </summary>
	public readonly BattleRepositoryFactory repositoryFactory;
	public readonly SnakeService snakeService;
	public readonly BattleConfigHandler battleConfigHandler;
	public readonly BattleModelHelper battleModelHelper;
	public readonly BattleInitSettingsHelper battleInitSettingsHelper;
	public readonly NPCService npcService;
	public readonly PlayerService playerService;
	public readonly DirectionService directionService;
	public readonly LootService lootService;
	public readonly SpellService spellService;
	public readonly HeroService heroService;
	public readonly AttackerService attackerService;
	public readonly AttackFightApplier attackFightApplier;
	public readonly BattleInitializerHelper battleInitializerHelper;
	public readonly MapService mapService;
	public readonly ProjectileService projectileService;
	public readonly PlayerSimulator playerSimulator;
	public readonly LocalSimulatorReActor simulatorReActor;
	public readonly NPCReActor npcReActor;
	public readonly EditorPointService editorPointService;
	public readonly FirstCollisionHandler firstCollisionHandler;
	public readonly AllCollisionHandler allCollisionHandler;
	public readonly FirstNGCollidablePredicate firstNGCollidablePredicate;
	public readonly ProjectileObstacleCollisionHandler projectileCollisionHandler;
	public readonly RandomNumberGenerator randomNumberGenerator;
	/// <summary>
	/// Scratch list for static collision queries in TickSnake, cleared before each use so results
	/// from one snake never reach the next.
	/// </summary>
	List<Collidable>                tempCollidableList;
	/// <summary>
	/// Scratch list for hero collision queries in DealProjectileCollision, also cleared before each
	/// query.
	/// </summary>
	List<NGQuadTreeItem>            tempNGCollidableList;

	public BattleLogicService(BattleRepositoryFactory repositoryFactory)
	{
		this.repositoryFactory = repositoryFactory;
		snakeService = repositoryFactory.snakeService;
		battleConfigHandler = snakeService.battleConfigHandler;
		battleInitSettingsHelper = snakeService.battleInitSettingsHelper;
		battleModelHelper = repositoryFactory.battleModelHelper;
		npcService = repositoryFactory.npcService;
		playerService = repositoryFactory.playerService;
		directionService = repositoryFactory.directionService;
		lootService = repositoryFactory.lootService;
		spellService = repositoryFactory.spellService;
		heroService = repositoryFactory.heroService;
		attackerService = repositoryFactory.attackerService;
		attackFightApplier = repositoryFactory.attackFightApplier;
		battleInitializerHelper = repositoryFactory.battleInitializerHelper;
		mapService = repositoryFactory.mapService;
		projectileService = repositoryFactory.projectileService;
		playerSimulator = repositoryFactory.playerSimulator;
		editorPointService = repositoryFactory.editorPointService;
		firstCollisionHandler = repositoryFactory.firstCollisionHandler;
		allCollisionHandler = repositoryFactory.allCollisionHandler;
		randomNumberGenerator = repositoryFactory.randomNumberGenerator;
		firstNGCollidablePredicate = repositoryFactory.firstNGCollidablePredicate;
		projectileCollisionHandler = repositoryFactory.projectileCollisionHandler;
		// Both scratch lists start with capacity 100, so typical queries can fill them without
		// regrowing.
		tempCollidableList = new List<Collidable>(100);
		tempNGCollidableList = new List<NGQuadTreeItem>(100);
		// The two re-actors are built here rather than taken from the factory; simulatorReActor
		// drives simulated players in TickProgress and npcReActor drives NPC snakes.
		simulatorReActor = new LocalSimulatorReActor(battleModelHelper);
		npcReActor = new NPCReActor(snakeService);
	}

	public void TickAllSnakes(BattleModel battleModel)
	{
		//Tick all checks if a batle needs to be reverted due to a recieved event
		if (battleModel.minRevertEventTickNum >= 0)
		{
			ReverseTick(battleModel);
		}

		// Fresh lookups are borrowed for the new context before the model's old ones go back to
		// the pool, so the context never holds a lookup that has already been returned.
		var heroLookup = repositoryFactory.lookupPoolRepository.BorrowHeroLookup();
		var snakeLookup = repositoryFactory.lookupPoolRepository.BorrowSnakeLookup();
		var obstacleLookup = repositoryFactory.lookupPoolRepository.BorrowObstacleLookup();
		BattleProcessContext context = new BattleProcessContext(repositoryFactory, battleModel.heroesCollisionRepository, battleModel.nonMovableCollisionRepository, battleModel.attackBlockingCollisionRepository, battleModel.tickConstants, battleModel.battle.progress, battleModel.actionEvents, heroLookup, snakeLookup, obstacleLookup);
		// The model's previous lookups go back to the pool and the model then points at the ones
		// the context uses, so the model and this tick share the same lookup objects.
		repositoryFactory.lookupPoolRepository.ReturnHeroLookup(battleModel.heroLookup);
		repositoryFactory.lookupPoolRepository.ReturnSnakeLookup(battleModel.snakeLookup);
		repositoryFactory.lookupPoolRepository.ReturnObstacleLookup(battleModel.obstacleLookup);
		battleModel.heroLookup = context.heroLookup;
		battleModel.snakeLookup = context.snakeLookup;
		battleModel.obstacleLookup = context.obstacleLookup;
		TickAllSnakesWithoutRevertingCheck(context, battleModel.events, battleModel.CreateSnapshot, battleModel.snapshotCounter);
	}

	/// <summary>
	/// Reverts the progress to latest snapshot, before a recieved event was to be applied;
	/// Proceeds to create new game progress by reapplying progress to the current tick.
	/// </summary>
	/// <param name="battleModel">Battle model.</param>
	private void ReverseTick(BattleModel battleModel)
	{
		// Replay events go into this private queue instead of the model's actionEvents, so ticks
		// re-simulated here send no view events; the view is told to resync at the end instead.
		var tempActions = new Queue<ActionEvent>();
		// copy battle progress to old TO
		var betweenBattleProgress = battleModel.RevertSnapshotTo(battleModel.minRevertEventTickNum);

		// create new version of CR's for replaying
		var betweenHCR = battleInitializerHelper.CreateHeroesCollisionRepository(battleModel.mapTemplate, battleConfigHandler, betweenBattleProgress, battleModel.quadTreeDefaultCapacity);
		// All three repositories are rebuilt from the reverted progress, so colliders match the
		// snapshot state and not the live one; the attack-blocking repository is held in
		// betweenNonMovableCollisionRepository.
		var betweenStaticCollisionRepository = battleInitializerHelper.CreateNonMovableCollisionRepository(battleModel.mapTemplate, battleConfigHandler, betweenBattleProgress, battleModel.quadTreeDefaultCapacity);
		var betweenNonMovableCollisionRepository = battleInitializerHelper.CreateAttackBlockingCollisionRepository(battleModel.mapTemplate, battleConfigHandler, betweenBattleProgress, battleModel.quadTreeDefaultCapacity);

		// update half way progress to tick the replay state to same state as the progress
		// we want the new game progress to mirror, but with the new events
		// WARNING: If you alter randoms, before the time we reverted, this will be missmatch!
		var heroLookup = repositoryFactory.lookupPoolRepository.BorrowHeroLookup();
		var snakeLookup = repositoryFactory.lookupPoolRepository.BorrowSnakeLookup();
		var obstacleLookup = repositoryFactory.lookupPoolRepository.BorrowObstacleLookup();
		// Reseeding with the snapshot's seed and repeating each recorded GetInRange call with the
		// same bounds brings the generator to the state it had at the snapshot tick; with 3
		// recorded calls, the next draw during replay is the 4th value of that seed.
		repositoryFactory.randomNumberGenerator.Seed((uint)betweenBattleProgress.randomSeed);
		for (int i = 0; i < betweenBattleProgress.randomCalls.Count; i++) {
			RandomCallTO call = betweenBattleProgress.randomCalls[i];
			repositoryFactory.randomNumberGenerator.GetInRange(call.min, call.max);
		}
		// The context uses the model's tickConstants but the reverted progress and rebuilt
		// repositories, so the replay works on these copies and not on live state.
		var context = new BattleProcessContext(repositoryFactory, betweenHCR, betweenStaticCollisionRepository, betweenNonMovableCollisionRepository, battleModel.tickConstants, betweenBattleProgress, tempActions, heroLookup, snakeLookup, obstacleLookup);

		// Each pass through the loop advances the replay progress by one tick, inside
		// TickProgress, until it matches the live tick or the battle has ended.
		while (betweenBattleProgress.tickNum < battleModel.battle.progress.tickNum)
		{
			// Records the tick before each step so a step that does not advance progress can be
			// detected.
			var tickBeforeReplay = betweenBattleProgress.tickNum;
			TickAllSnakesWithoutRevertingCheck(context, battleModel.events, battleModel.CreateSnapshot, battleModel.snapshotCounter);
			// TickAllSnakesWithoutRevertingCheck can return before TickProgress when a PvP battle
			// has ended; without this break the loop would never end.
			if (betweenBattleProgress.tickNum == tickBeforeReplay)
			{
				break;
			}
		}

		// After a normal replay both tick numbers match; a difference means the loop stopped
		// early, and it is only logged, with the replayed progress still adopted below.
		if (betweenBattleProgress.tickNum != battleModel.battle.progress.tickNum)
		{
			// hero reverting fail
			FPLogger.Error(1, "progress tick: " + betweenBattleProgress.tickNum + ", latestCurrentTick:" + battleModel.battle.progress.tickNum);
		}

		// Clears the revert request so the next TickAllSnakes runs without replaying.
		battleModel.minRevertEventTickNum = -1;
		// The replayed progress becomes the model's progress, and the rebuilt repositories and
		// lookups replace the live ones below, so the model is fully switched to the replay state.
		battleModel.SyncProgressTOToCache(betweenBattleProgress);
		battleModel.heroesCollisionRepository = betweenHCR;
		battleModel.nonMovableCollisionRepository = betweenStaticCollisionRepository;
		battleModel.attackBlockingCollisionRepository = betweenNonMovableCollisionRepository;
		// Since replay events were dropped into tempActions, the view gets a single
		// ResyncViewEvent to redraw from the new state.
		battleModel.actionEvents.Enqueue(new ResyncViewEvent());
		repositoryFactory.lookupPoolRepository.ReturnHeroLookup(battleModel.heroLookup);
		repositoryFactory.lookupPoolRepository.ReturnSnakeLookup(battleModel.snakeLookup);
		repositoryFactory.lookupPoolRepository.ReturnObstacleLookup(battleModel.obstacleLookup);
		battleModel.heroLookup = context.heroLookup;
		battleModel.snakeLookup = context.snakeLookup;
		battleModel.obstacleLookup = context.obstacleLookup;
	}

	/// <summary>
	/// Tick all snakes without checking if a revert is needed.
	/// </summary>
	/// <param name="events">Events.</param>
	public void TickAllSnakesWithoutRevertingCheck(BattleProcessContext context, Dictionary<long, List<BattleEvent>> events, CreateSnapshot snapshoting, Counter snapshotCounter)
	{
		// In non-PvE maps an ended battle stops here before any progress changes, and
		// CheckBattleEnd queues a BattleEndEvent on each such call; PvE maps skip this early check
		// and rely on the check at the end.
		if (!context.tickConstants.mapTemplate.IsPvEMap() && CheckBattleEnd(context))
		{
			return;
		}

		// A snapshot is taken of the progress before this tick's events are applied, and only when
		// ResetAtThreshold returns true; a null counter, as allowed here, turns snapshotting off.
		if (snapshotCounter != null && snapshotCounter.ResetAtThreshold())
		{
			snapshoting(context.progress);
		}

		// Events must come first so that input received for this tick affects the same tick's
		// movement and combat.
		ApplyEventsAtTick(events, context);

		// TickProgress increments tickNum, so the removals below see the next tick number;
		// RemoveDeadHeroes compares deathTick against that value.
		TickProgress(context, snapshotCounter);

		RemoveDeadHeroes(context);
		// Towers and bases share one removal routine because both are HeroTO lists that use hp.
		context.progress.towers = RemoveDeadTowers(context.progress.towers, context.actionEvents);
		context.progress.bases = RemoveDeadTowers(context.progress.bases, context.actionEvents);
		// Life cycle comes after hero removal, so a snake whose last hero was just removed is seen
		// here with zero heroes.
		HandleSnakesLifeCycle(context);

		// The result is ignored; the call is made so a BattleEndEvent is queued as soon as the win
		// condition is met.
		CheckBattleEnd(context);
	}

	/// <summary>
	/// Ticks the progress.
	/// This method should be called every tick
	/// </summary>
	/// <param name="context">Context.</param>
	private void TickProgress(BattleProcessContext context, Counter snapshotCounter)
	{
		BattleOngoingTO progress = context.progress;
		// Collects the hero colliders added this tick so they can be destroyed in
		// ClearHeroesDynamicColliders once the tick finishes.
		List<HeroNGCollidable> heroCollidables = new List<HeroNGCollidable>();

		// The snake list is rebuilt with alive snakes plus dead snakes that are not destroyable;
		// other dead snakes leave the battle here.
		List<SnakeTO> snakes = new List<SnakeTO>(progress.snakes.Count);
		for (int i = 0; i < progress.snakes.Count; i++)
		{
			SnakeTO snakeTO = progress.snakes[i];
			if (snakeService.IsSnakeAlive(snakeTO))
			{
				snakes.Add(snakeTO);
				// A snake that is alive but not ready this tick does not move, yet its heroes are
				// still added to the collision repository below so others can hit them.
				if (snakeService.IsSnakeReadyForTick(snakeTO, progress.tickNum))
				{
					// NPC behaviour runs before TickSnake so the chosen direction or path is used
					// in this tick's movement; an NPC snake with no heroes is skipped.
					if (snakeService.IsSnakeNPC(snakeTO) && snakeTO.heroes.Count > 0)
					{
						snakeService.BehaveNpcSnake(context, snakeTO, npcReActor);
					}
					TickSnake(progress.tickNum, snakeTO, context);
				}
				AddHerosToDynamicCollisionRepository(snakeTO, context.heroesCollisionRepository, heroCollidables);
			}
			else if (!snakeTO.IsDestroyable())
			{
				snakes.Add(snakeTO);
			}
		}
		//remove all dead snakes
		context.progress.snakes = snakes;

		// Simulated players act after all snakes have moved, so they react to this tick's
		// positions.
		playerSimulator.SimulateTick(context, simulatorReActor);

		// The order below sets which systems see which changes: projectiles and spells act on
		// positions after movement, collisions run after them, and fights are resolved last.
		TickScheduledAction(context);
		TickTutorial(context);
		TickProjectiles(context);
		TickSpells(context);
		TickTiles(context);
		CheckSnakeCollisions(context);
		HeroesFight(context);

		//spawning resources
		SpawnRandomResources(context);
		// The countdown event is queued only on the exact tick equal to battleCountDownTick.
		if (progress.tickNum == context.tickConstants.battleCountDownTick)//We spawn the event so the game can go in spoiler mode
		{
			context.actionEvents.Enqueue(new BattleCountDownEvent());
		}

		//Increase progress by one tick
		progress.tickNum++;
		// The snapshot counter advances once per tick so ResetAtThreshold fires after a fixed
		// number of ticks.
		if (snapshotCounter != null)
		{
			snapshotCounter.Increase();
		}
		// Hero colliders are removed at the end of the tick, so the next tick rebuilds them from
		// the snakes' new positions.
		ClearHeroesDynamicColliders(heroCollidables);
	}

	/// <summary>
	/// Applies the spells.
	/// </summary>
	/// <param name="context">Context.</param>
	private void TickSpells(BattleProcessContext context)
	{
		var progress = context.progress;

		// Spells whose ApplySpell returns true stay active in their existing order; the others go
		// back to the spell repository for reuse.
		var updatedSpells = new List<SpellTO>();
		for (int i = 0; i < progress.activeSpells.Count; i++)
		{
			var spell = progress.activeSpells[i];
			if (spell.ApplySpell(context))
			{
				updatedSpells.Add(spell);
			}
			else
			{
				repositoryFactory.spellRepository.RecycleSpell(spell);
			}
		}
		progress.activeSpells = updatedSpells;
	}

	/// <summary>
	/// Spawns the random resources.
	/// </summary>
	/// <param name="context">Context.</param>
	private void SpawnRandomResources(BattleProcessContext context)
	{
		// Hero boxes appear only on ticks listed in spawningBoxTickPoints; item and NPC spawning
		// are checked every tick and do their own timing.
		if (context.tickConstants.battleInitSettings.spawningBoxTickPoints.Contains(context.progress.tickNum)) {
			SpawnRandomHeroBox(context.tickConstants.battleInitSettings, context.progress, context.actionEvents, context.nonMovableCollisionRepository);
		}
		SpawnRandomItemOnOneRandomSpawnPoint(context);
		if (context.tickConstants.mapTemplate.IsPvEMap()) {
			// PvE maps use SpawnNPCs; other maps use SpawnPvPNPCs, which also takes the highest
			// player level across teams.
			npcService.SpawnNPCs(context.tickConstants.mapTemplate, context.tickConstants.mapLevelTemplate, context.progress, context.actionEvents, true);
		} else {
			npcService.SpawnPvPNPCs(context.tickConstants.mapTemplate, context.tickConstants.mapLevelTemplate, 
				context.progress, context.tickConstants.battleInitSettings.GetHighestPlayerLevelByTeams(), context.actionEvents, true);
		}
	}

	/// <summary>
	/// Spawns the random item at another random free spawn point
	/// </summary>
	private void SpawnRandomItemOnOneRandomSpawnPoint(BattleProcessContext context)
	{
		MapTemplate mapTemplate = context.tickConstants.mapTemplate;
		// A zero or negative interval turns item spawning off for the map.
		if (mapTemplate.itemSpawnIntervalTick <= 0)
			return;
		// Items spawn only when nextItemSpawnTick has been reached; it is moved forward only after
		// a successful spawn.
		if (context.progress.nextItemSpawnTick > context.progress.tickNum)
			return;

		EditorPointList itemSpawnPointConfig;
		// Spawn points are stored in the map's elements under the ItemSpawnPoint enum name; a
		// missing entry or an empty list means nothing spawns.
		mapTemplate.elements.TryGetValue(EditorPointType.ItemSpawnPoint.ToString(), out itemSpawnPointConfig);
		if (itemSpawnPointConfig == null || itemSpawnPointConfig.editorPoints.Count == 0)
			return;

		//Checking empty spot
		var randomStartIndex = randomNumberGenerator.GetInRangeWithRecord(context.progress, 0, itemSpawnPointConfig.editorPoints.Count);
		var useableStartIndex = randomStartIndex;
		bool found = false;

		// Scans from the random start and wraps to 0 after the last point; with 4 points, start 2
		// and points 2 and 3 used, the scan checks 2, 3, then 0, and spawns at 0 if it is free.
		while (!found)
		{
			var pointList = itemSpawnPointConfig.editorPoints[useableStartIndex];
			// The dictionary indexer requires an itemSpawnPoints entry for each configured point
			// name.
			var pointState = context.progress.itemSpawnPoints[pointList.name];
			if (!pointState.isUsed)
			{
				editorPointService.SpawnRandomItemAt(context, pointList);
				// Only a successful spawn moves the timer; when all points are used,
				// nextItemSpawnTick stays in the past and the spawn is retried on the next tick.
				context.progress.nextItemSpawnTick = context.progress.tickNum + mapTemplate.itemSpawnIntervalTick;
				found = true;
				break;
			}
			else
			{
				useableStartIndex++;
				if (useableStartIndex >= itemSpawnPointConfig.editorPoints.Count)
				{
					useableStartIndex = 0;
				}
				// Returning to the start index means every point was checked and used.
				if (randomStartIndex == useableStartIndex)
				{
					//No free spot
					return;
				}
			}
		}
	}

	/// <summary>
	/// Spawns the random item.
	/// </summary>
	private void SpawnRandomItemOnEverySpawnPoint(BattleProcessContext context)
	{
		MapTemplate mapTemplate = context.tickConstants.mapTemplate;
		if (mapTemplate.itemSpawnIntervalTick <= 0)
			return;
		if (context.progress.nextItemSpawnTick > context.progress.tickNum)
			return;

		EditorPointList itemSpawnPointConfig;
		mapTemplate.elements.TryGetValue(EditorPointType.ItemSpawnPoint.ToString(), out itemSpawnPointConfig);
		if (itemSpawnPointConfig == null)
			return;

		// Spawns at each configured point without checking isUsed, and then moves the timer one
		// interval ahead.
		for ( var i = 0; i < itemSpawnPointConfig.editorPoints.Count; i++)
		{
			EditorPoint item = itemSpawnPointConfig.editorPoints[i];
			editorPointService.SpawnRandomItemAt(context, item);
		}

		context.progress.nextItemSpawnTick = context.progress.tickNum + mapTemplate.itemSpawnIntervalTick;
	}

	/// <summary>
	/// Gets the box spawn points for mapped player id.
	/// </summary>
	/// <returns>The box spawn points for mapped player id.</returns>
	/// <param name="mapTemplate">Map template.</param>
	/// <param name="mappedPlayerId">Mapped player identifier.</param>
	List<EditorPoint> GetBoxSpawnPointsForMappedPlayerId(MapTemplate mapTemplate, int mappedPlayerId) {
		List<EditorPoint> boxSpawnPointsForPlayer = new List<EditorPoint>();
		// Keeps only box spawn points whose data is BoxSpawnEditorPointData with a matching
		// playerId; points carrying other data types are skipped.
		for (int i = 0, boxSpawnPointsForMapCount = mapTemplate.GetBoxSpawnPoints().Count; i < boxSpawnPointsForMapCount; i++) {
			EditorPoint editorPoint = mapTemplate.GetBoxSpawnPoints()[i];
			BoxSpawnEditorPointData boxSpawnEditorPointData = editorPoint.data as BoxSpawnEditorPointData;
			if (boxSpawnEditorPointData != null && boxSpawnEditorPointData.playerId == mappedPlayerId) {
				boxSpawnPointsForPlayer.Add(editorPoint);
			}
		}
		return boxSpawnPointsForPlayer;
	}

	/// <summary>
	/// Adds the heros to dynamic collision repository.
	/// </summary>
	/// <param name="snakeTO">Snake to.</param>
	/// <param name="heroesCollisionRepository">Heroes collision repository.</param>
	/// <param name="heroCollidables">Hero collidables.</param>
	private void AddHerosToDynamicCollisionRepository(SnakeTO snakeTO, NGCollisionRepository heroesCollisionRepository, List<HeroNGCollidable> heroCollidables)
	{
		// Heroes are added only while respawnTick is 0, and heroes with hp at or below 0 are left
		// out, so dead heroes cannot be hit.
		if (snakeTO.respawnTick == 0)
		{ // don't add heroes to battle if their snake is dead
			for (int j = 0; j < snakeTO.heroes.Count; j++)
			{
				HeroTO heroTO = snakeTO.heroes[j];
				if (heroTO.hp > 0)
				{
					HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(heroTO.templateId);
					// The collider radius comes from the hero's template, not from the hero
					// instance.
					HeroNGCollidable heroNGCollidable = new HeroNGCollidable(heroTO, heroTemplate.boundingRadius);
					heroesCollisionRepository.AddCollidableObject(heroNGCollidable);
					heroCollidables.Add(heroNGCollidable);
				}
			}
		}
	}

	private void AddBossToDynamicCollisionRepository(HeroTO bossTO, NGCollisionRepository heroesCollisionRepository, List<HeroNGCollidable> collidables)
	{
		// Accepts a null boss and does nothing for it, as well as for a boss with no hp left.
		if (bossTO != null && bossTO.hp > 0) {
			HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(bossTO.templateId);
			HeroNGCollidable heroNGCollidable = new HeroNGCollidable(bossTO, heroTemplate.boundingRadius);
			heroesCollisionRepository.AddCollidableObject(heroNGCollidable);
			collidables.Add(heroNGCollidable);
		}
	}

	/// <summary>
	/// Clears the heroes dynamic colliders.
	/// </summary>
	/// <param name="heroCollidables">Hero collidables.</param>
	private void ClearHeroesDynamicColliders(List<HeroNGCollidable> heroCollidables)
	{
		for (int i = 0; i < heroCollidables.Count; i++)
		{
			HeroNGCollidable collidable = heroCollidables[i];
			collidable.DestroyFromCollision();
		}
	}

	/// <summary>
	/// This method calculates battle results of all combatants
	/// </summary>
	private void HeroesFight(BattleProcessContext context)
	{
		// Both null arguments leave the fight context without a specific source or target, so the
		// iteration settles fights for all combatants the service walks.
		AttackApproachContext attackApproachContext = new AttackApproachContext(context, null, null);
		attackerService.IterateAllAttackers(attackFightApplier, attackApproachContext);
	}

	/// <summary>
	/// Applies movement on the specified snake
	/// </summary>
	public void TickSnake(int currentTick, SnakeTO snake, BattleProcessContext context)
	{

		// Effects tick first so that speed or movability changes from effects apply to this tick's
		// move.
		snakeService.TickSnakeEffects(snake, currentTick);

		BattleConfig battleConfig = context.GetBattleConfigHandler().config.root.battleConfig;
		// Out-of-battle healing is skipped for boss snakes, when there is no map template, and on
		// maps with disableOutBattleHealing.
		if (!snake.isBossSnake &&
			context.tickConstants.mapTemplate != null &&
			!context.tickConstants.mapTemplate.disableOutBattleHealing) {
			// Healing is armed only from state 0; for example, with lastBattleEngagingTick 100,
			// outBattleAfterTicks 50 and interval 10, at tick 150 the next heal is set to 160.
			if (snake.nextAutoHealingTick == 0 && (snake.lastBattleEngagingTick + battleConfig.outBattleAfterTicks <= context.progress.tickNum)) {
				snake.nextAutoHealingTick = context.progress.tickNum + battleConfig.outBattleHealingInterval;
			}

			// The heal fires only on the exact tick; a heal of 0 sets the value to -1, which is
			// neither 0 nor a tick, so healing stays off until the value is reset to 0.
			if (snake.nextAutoHealingTick == context.progress.tickNum) {
				int actualHealedValue = snakeService.HealSnakeByPercentage(snake, battleConfig.outBattleHealingPercentage, context.actionEvents);
				if (actualHealedValue > 0) {
					snake.nextAutoHealingTick += battleConfig.outBattleHealingInterval;
				} else {
					snake.nextAutoHealingTick = -1;
				}
			}
		}

		// teleportExpiryTick counts down once per TickSnake; once it reaches 0, teleportTileId is
		// cleared on the following call.
		if (snake.teleportExpiryTick > 0) {
			snake.teleportExpiryTick--;
		} else if (snake.teleportTileId != null) {
			snake.teleportTileId = null;
		}

		if (snake.heroes.Count > 0)
		{
			//set next position
			snakeService.FollowScheduledPath(snake);
			// The move is computed on a clone so the snake keeps its position until collisions
			// have been handled and movability is checked.
			LongPosition nextPosition = snake.snakePosition.Clone();
			PointHelper.MovePosition(nextPosition, snake.facing, snakeService.GetSnakeSpeed(snake, currentTick));

			CollisionRepository staticCollisionRepository = context.tickConstants.staticCollisionRepository;
			tempCollidableList.Clear();

			HeroTemplate heroTemplate = snakeService.GetSnakeLeaderHeroTemplate(snake);
			// The collision box uses the leader hero's bounding radius around the position the
			// snake would move to.
			BoundingBoxTO nextSnakeBoundary = new BoundingBoxTO(nextPosition, heroTemplate.boundingRadius);

			staticCollisionRepository.FindCollisions(nextSnakeBoundary, tempCollidableList);
			CollidableContext collidableContext = new CollidableContext(snake, context);
			//check obstacle collisions
			for (int k = 0; k < tempCollidableList.Count; k++)
			{
				Collidable item = tempCollidableList[k]; 
				// Static collision handlers receive the snake and the context and can change the
				// snake's state before the movability check below.
				item.HandleCollision(collidableContext);
			}
			// The move is applied only when the snake is movable this tick and teleportExpiryTick
			// is not 5; otherwise the clone is discarded.
			if (snake.IsSnakeMovable(currentTick) && snake.teleportExpiryTick != 5) 
			{
				snake.snakePosition = nextPosition;
			}
			// Heroes are updated even when the snake did not move, so they follow along the
			// snake's current position.
			snakeService.UpdateHeroesPosition(snake, currentTick);
		}

		// The snake's bounding box is refreshed even for a snake with no heroes.
		snakeService.UpdateSnakeBoundingBox(snake);
	}

	/// <summary>
	/// Checks the snake collisions.
	/// </summary>
	private void CheckSnakeCollisions(BattleProcessContext context)
	{
		for (int i = 0; i < context.progress.snakes.Count; i++)
		{
			SnakeTO snakeTO = context.progress.snakes[i];
			// Only snakes ready this tick with a leader are checked, which is the same readiness
			// test that decides whether they moved.
			if (snakeService.IsSnakeReadyForTick(snakeTO, context.progress.tickNum))
			{
				HeroTO snakeLeader = snakeTO.GetSnakeLeader();
				if (snakeLeader != null)
				{
					CollidableContext collidableContext = new CollidableContext(snakeTO, context);
					// NPC snakes take a narrower path in CheckNpcCollision; player snakes are
					// checked only when dynamicAutoCollision is set.
					if (snakeService.IsSnakeNPC(snakeTO))
					{
						CheckNpcCollision(snakeTO, snakeLeader, collidableContext);
					}
					else if (snakeTO.dynamicAutoCollision)
					{
						BoundingBoxTO snakeLeaderBox = snakeService.GetSnakeLeaderBoundingBox(snakeTO);
						// first do all collisions for movables and attack blockers (blocking for hitting enemy)
						context.nonMovableCollisionRepository.ProcessCollisions(snakeLeaderBox, allCollisionHandler, 
							collidableContext);
						context.attackBlockingCollisionRepository.ProcessCollisions(snakeLeaderBox, allCollisionHandler, 
							collidableContext);
						// then any hero collisions
						if (snakeService.IsSnakeAlive(snakeTO))
						{
							// Only the local player's snake gets a dash-ready event, which reports
							// whether its spell cooldown has passed and it is not dizzy.
							if (context.tickConstants.localMappedPlayerId == snakeTO.mappedPlayerId)
							{
								bool spellAvailable = snakeTO.nextSpellAvailableTick <= context.progress.tickNum && !snakeTO.isDizzy;
								context.actionEvents.Enqueue(new SnakeDashReadyEvent(snakeTO.snakeId, spellAvailable));
							}
							// firstCollisionHandler is used for heroes while allCollisionHandler
							// is used for the other repositories.
							context.heroesCollisionRepository.ProcessCollisions(snakeLeaderBox, firstCollisionHandler, 
								collidableContext);
						}
					}
				}
			}
		}
	}

	private void CheckNpcCollision(SnakeTO snakeTO, HeroTO snakeLeader, CollidableContext collidableContext)
	{
		// NPCs never check the non-movable repository and must be alive and movable to collide at
		// all.
		if (snakeService.IsSnakeAlive(snakeTO) && snakeTO.IsSnakeMovable(collidableContext.context.progress.tickNum))
		{
			BoundingBoxTO boxTO = snakeService.GetSnakeLeaderBoundingBox(snakeTO);
			collidableContext.context.attackBlockingCollisionRepository.ProcessCollisions(boxTO, allCollisionHandler, collidableContext);
			// Alive and movable are checked again because attack-blocking handlers can kill or
			// stop the snake before hero collisions run.
			if (snakeService.IsSnakeAlive(snakeTO) && snakeTO.IsSnakeMovable(collidableContext.context.progress.tickNum))
			{
				collidableContext.context.heroesCollisionRepository.ProcessCollisions(boxTO, firstCollisionHandler, collidableContext);
			}
		}
	}

	/// <summary>
	/// Ticks the scheduled action.
	/// </summary>
	/// <param name="context">Context.</param>
	void TickScheduledAction(BattleProcessContext context)
	{
		BattleOngoingTO progress = context.progress;
        
		if (progress.scheduledActions.ContainsKey(progress.tickNum))
		{
			// All actions scheduled for this tick run in list order, and then the tick's entry is
			// removed.
			ScheduledActionsTO scheduledActionsTO = progress.scheduledActions[progress.tickNum];
			for (int i = 0; i < scheduledActionsTO.actions.Count; i++)
			{
				ScheduledActionTO scheduledActionTO = scheduledActionsTO.actions[i];
				int repeatTick = scheduledActionTO.Apply(context);
				// Apply returns the tick of its next run; a value at or before the current tick
				// ends the action, while a later one schedules it again under that tick's key,
				// never under the key being processed.
				if (repeatTick > context.progress.tickNum)
				{
					context.repositoryFactory.actionPoolRepository.AddScheduleAction(context.progress, scheduledActionTO, repeatTick);
				}
			}
			progress.scheduledActions.Remove(progress.tickNum);
		}
	}

	/// <summary>
	/// Ticks the tutorial.
	/// </summary>
	/// <param name="context">Context.</param>
	private void TickTutorial(BattleProcessContext context)
	{
		BattleOngoingTO progress = context.progress;
		// Battles without a tutorial state machine skip this step.
		if (progress.tutorialSM == null)
			return;
		progress.tutorialSM.Tick(context);
	}

	/// <summary>
	/// Ticks the projectiles.
	/// </summary>
	/// <param name="context">Context.</param>
	private void TickProjectiles(BattleProcessContext context)
	{
		BattleOngoingTO progress = context.progress;
		List<ProjectileTO> updatedProjectiles = new List<ProjectileTO>(progress.projectiles.Count);
		// Goes backwards, so surviving projectiles are stored in reverse of their previous order.
		for (int i = progress.projectiles.Count - 1; i >= 0; i--)
		{
			ProjectileTO projectileTO = progress.projectiles[i];
			if (projectileTO.currentFollowingHeroId > 0)
			{
				// Homing projectiles, marked by a positive currentFollowingHeroId, have their
				// direction updated before they move.
				projectileService.RefreshProjectileDirection(context, projectileTO);
			}
			ProjectileTemplate projectileTemplate = battleConfigHandler.config.ProjectileById(projectileTO.templateId);
			// Speed is scaled by 1/1000 per tick; with speed 2000 the projectile moves by twice
			// its direction vector.
			projectileTO.position += projectileTO.direction * (long)projectileTemplate.speed / 1000L;
			projectileTO.ticks--;
			bool collided = DealProjectileCollision(context, projectileTO, projectileTemplate);
			// A projectile ends when its ticks run out or when it collides.
			if (projectileTO.ticks <= 0 || collided)
			{
				// AREA and SPLASH projectiles deal damage in a circle of damageRadius around their
				// final position; both can also hit destructible obstacles when
				// affectsDestructableObstacles is set.
				if (projectileTO.projectileType == ProjectileType.AREA)
				{
					BoundingCircleTO areaDamageBoundingCircle = new BoundingCircleTO(projectileTO.position, projectileTO.damageRadius);
					// AREA uses the projectile's damage value, while SPLASH hands the projectile
					// and its template to its handler.
					AreaDamageCollisionHandler areaDamageCollisionHandler = new AreaDamageCollisionHandler();
					AreaDamageCollisionContext areaDamageCollisionContext = new AreaDamageCollisionContext
						(projectileTO.mappedPlayerId, projectileTO.damage, context);
					context.heroesCollisionRepository.ProcessCollisions(areaDamageBoundingCircle, areaDamageCollisionHandler, 
						areaDamageCollisionContext);
					if (projectileTO.affectsDestructableObstacles) {
						projectileCollisionHandler.Reset();
						context.attackBlockingCollisionRepository.ProcessCollisions(areaDamageBoundingCircle, 
							projectileCollisionHandler, context);
					}
				}
				else if (projectileTO.projectileType == ProjectileType.SPLASH) {
					BoundingCircleTO areaDamageBoundingCircle = new BoundingCircleTO(projectileTO.position, projectileTO.damageRadius);
					SplashDamageCollisionHandler areaDamageCollisionHandler = new SplashDamageCollisionHandler();
					SplashDamageCollisionContext areaDamageCollisionContext = new SplashDamageCollisionContext
						(projectileTO.mappedPlayerId, projectileTO, projectileTemplate, context);
					context.heroesCollisionRepository.ProcessCollisions(areaDamageBoundingCircle, areaDamageCollisionHandler, 
						areaDamageCollisionContext);
					if (projectileTO.affectsDestructableObstacles) {
						projectileCollisionHandler.Reset();
						context.attackBlockingCollisionRepository.ProcessCollisions(areaDamageBoundingCircle, 
							projectileCollisionHandler, context);
					}
				}
				// A projectile with continueToHeroIds can be sent on to another hero and kept; if
				// UpdateProjectileToHero returns false it is removed like any other.
				if (projectileTO.continueToHeroIds.Count > 0)
				{
					if (projectileService.UpdateProjectileToHero(context, projectileTO, projectileTO.continueToHeroIds))
					{
						updatedProjectiles.Add(projectileTO);
					}
					else
					{
						// The removal event carries the explosion prefab and radius so the view
						// can show the impact.
						context.actionEvents.Enqueue(new RemoveProjectileEvent(projectileTO.mappedPlayerId, projectileTO.projectileId, projectileTemplate.explosionPrefab, projectileTO.damageRadius));
					}
				}
				else
				{
					context.actionEvents.Enqueue(new RemoveProjectileEvent(projectileTO.mappedPlayerId, projectileTO.projectileId, projectileTemplate.explosionPrefab, projectileTO.damageRadius));
				}
			}
			else
			{
				updatedProjectiles.Add(projectileTO);
			}
		}
		progress.projectiles = updatedProjectiles;
	}

	/// <summary>
	/// Applies the projectile collision.
	/// </summary>
	/// <returns><c>true</c>, if collision, <c>false</c> otherwise.</returns>
	/// <param name="context">Context.</param>
	/// <param name="projectile">Projectile.</param>
	/// <param name="template">Template.</param>
	private bool DealProjectileCollision(BattleProcessContext context, ProjectileTO projectile, ProjectileTemplate template)
	{
		BattleOngoingTO progress = context.progress;
		// Without a template or with both collision sizes 0 the projectile never collides and only
		// ends when its ticks run out.
		if (template == null || (template.collisionWidth == 0 && template.collisionHeight == 0))
		{
			return false;
		}
		BoundingBoxTO projectileBox = projectileService.GetProjectileBoundingBox(projectile, template);

		// Projectiles that affect destructible obstacles run the obstacle handler; the others stop
		// at the first blocking item and make a destructible obstacle shake.
		if (projectile.affectsDestructableObstacles) {
			projectileCollisionHandler.Reset();
			context.attackBlockingCollisionRepository.ProcessCollisions(projectileBox, projectileCollisionHandler, context);
			if (projectileCollisionHandler.hasCollided)
			{
				return true;
			}
		} else {
			NGQuadTreeItem collidableOnCollision = context.attackBlockingCollisionRepository.FindFirstCollision(projectileBox, firstNGCollidablePredicate);
			if (collidableOnCollision != null)
			{
				DestructibleObstacleNGCollidable destructibleObstacleNGCollidable = collidableOnCollision as DestructibleObstacleNGCollidable;
				if (destructibleObstacleNGCollidable != null)
				{
					context.actionEvents.Enqueue(new ShakeObstacleEvent(destructibleObstacleNGCollidable.GetObstacleId()));
				}
				return true;
			}
		}

		// After a hit with continueAfterCollision, heroes are ignored until the cooldown tick;
		// obstacle checks above still run during this time.
		if (projectile.nextCollisionActiveTick > progress.tickNum)
		{
			return false;
		}

		tempNGCollidableList.Clear(); 
		context.heroesCollisionRepository.FindCollisions(projectileBox, tempNGCollidableList);

		bool needToRemoveProjectile = false;
		// Each hero or tower in the box is checked, so one projectile can hit several enemies in
		// the same tick.
		foreach (NGQuadTreeItem quadTreeItem in tempNGCollidableList)
		{
			HeroTO hitHeroTO = null;
			if (quadTreeItem is HeroNGCollidable)
			{
				hitHeroTO = ((HeroNGCollidable)quadTreeItem).GetHeroTO();
			}
			if (quadTreeItem is TowerNGCollidable)
			{
				int towerId = ((TowerNGCollidable)quadTreeItem).GetHeroId();
				hitHeroTO = snakeService.GetTowerById(towerId, progress.bases, progress.towers);
			}
			// The projectile's owner and that owner's teammates are never hit.
			if (hitHeroTO != null && hitHeroTO.mappedPlayerId != projectile.mappedPlayerId && 
				!battleModelHelper.ArePlayersOnSameTeam(progress.teams, hitHeroTO.mappedPlayerId, projectile.mappedPlayerId))
			{
				// A projectile that continues does not end here, but its cooldown stops it from
				// hitting the same spot again on the next tick.
				if (!template.continueAfterCollision)
				{
					needToRemoveProjectile = true;
				}
				else
				{
					projectile.nextCollisionActiveTick = progress.tickNum + template.continueCollisionCooldownTicks;
				}
				if (projectile.damage > 0)
				{
					// The damage event reports the value DamageHero returns, which is the damage
					// actually applied.
					int actualDamage = heroService.DamageHero(context, hitHeroTO, projectile.damage, projectile.mappedPlayerId);
					context.actionEvents.Enqueue(new DamageHeroesEvent(hitHeroTO.heroId, actualDamage));
				}
				if (projectile.projectileType == ProjectileType.SPELL)
				{
					var spellTemplate = context.GetBattleConfigHandler().config.GetSpellTemplate(template.spellTemplateId);
					// A temporary caster carrying only the owner id and the spell level stands in
					// as the hero casting the spell, which then targets the hero that was hit.
					HeroTO casterHero = new HeroTO{mappedPlayerId = projectile.mappedPlayerId, spellLevel = projectile.spellLevel};
					var spell = context.repositoryFactory.spellRepository.CastSpell(
							spellTemplate, casterHero, context);
					spell.InitTargetHero(hitHeroTO);
				}
				else if (projectile.projectileType == ProjectileType.EFFECT)
				{
					// Shielded heroes and projectiles whose periodicEffectId is not in
					// periodicEffects get no effect.
					if (!heroService.HasShield(hitHeroTO, progress.tickNum) && progress.periodicEffects.ContainsKey(projectile.periodicEffectId))
					{
						PeriodicEffect periodicEffect = progress.periodicEffects[projectile.periodicEffectId];
						EffectStackResult stackResult = periodicEffect.StackEffectToHero(progress, hitHeroTO);
						// When the effect stacks onto an existing one on the hero, this
						// projectile's effect instance ends. When it is new on the hero, the hero joins
						// this effect and the next activation is scheduled one interval ahead.
						if (stackResult == EffectStackResult.Stacked)
						{
							repositoryFactory.periodicEffectService.EndEffect(progress, periodicEffect);
						}
						else if (stackResult == EffectStackResult.NewEffect)
						{
							periodicEffect.heroIds.Add(hitHeroTO.heroId);
							repositoryFactory.periodicEffectService.ActivateEffectAtTick(progress, periodicEffect, progress.tickNum + periodicEffect.tickIntervals);
						}
					}
				}
			}
		}
		return needToRemoveProjectile;
	}

	/// <summary>
	/// Creates a new or assigns a random spawn point to the player snake
	/// </summary>
	public void SpawnRandomHeroBox(BattleInitTO battleInitSettings, BattleOngoingTO progress, Queue<ActionEvent> actionEvents, NGCollisionRepository nonMovableCollisionRepository)
	{
		// The lookup of used heroes makes each player's pick come only from heroes not yet in use.
		var usedPlayerHeroesLookup = progress.GetUsedPlayerHeroesLookup();
		for (int i = 0; i < battleInitSettings.players.Count; i++)
		{
			BattlePlayerInitTO player = battleInitSettings.players[i];
			BattlePlayerOngoingTO playerProgress = progress.GetPlayerProgress(player.mappedPlayerId);
			List<HeroSpawnPointTO> spawnableBoxesForPlayer = battleModelHelper.GetAvailableSpawnBoxes(playerProgress.heroSpawnPoints);
			// Players with no free spawn box are skipped and make no random picks for this round.
			if (spawnableBoxesForPlayer.Count == 0)
			{
				continue;
			}
			List<BattlePlayerInitHeroTO> availableHeroes = player.GetAvailableHeroesToSpawn(usedPlayerHeroesLookup);
			BattlePlayerInitHeroTO pickedUpPlayerHero;
			// Both picks draw through the progress, so the random calls can be replayed.
			RandomPicker.RandomPick(availableHeroes, randomNumberGenerator, progress, null, out pickedUpPlayerHero);
			HeroSpawnPointTO pickedUpSpawnPoint;
			int index = RandomPicker.RandomPick(spawnableBoxesForPlayer, randomNumberGenerator, progress, null, out pickedUpSpawnPoint);
			if (pickedUpPlayerHero != null && pickedUpSpawnPoint != null) {
				var boxTO = snakeService.CreateBox(progress, battleInitSettings, player.mappedPlayerId, pickedUpSpawnPoint.position, pickedUpPlayerHero);
				// The spawn point's index is stored on the box and the point is marked taken, so
				// it is not offered again until it is freed.
				boxTO.indexOfSpawnPoint = index;
				pickedUpSpawnPoint.isTaken = true;
				progress.spawnedBoxes.Add(boxTO);
				// The box is added to the non-movable repository with a fixed radius of 500, which
				// makes it reachable by the non-movable collision pass in CheckSnakeCollisions.
				nonMovableCollisionRepository.AddCollidableObject(new BoxNGCollidable(boxTO, 500L));
				actionEvents.Enqueue(new SpawnBoxEvent(boxTO));
			}
		}
	}

	/// <summary>
	/// Removes the dead towers in a match.  Pushes relevent action events to be processed on the client
	/// </summary>
	/// <returns>The dead towers.</returns>
	/// <param name="towers">Towers.</param>
	List<HeroTO> RemoveDeadTowers(List<HeroTO> towers, Queue<ActionEvent> actionEvents)
	{
		// Builds a new list rather than removing in place, and queues a TowerDestroyedEvent for
		// each tower with hp at or below 0.
		var newTowers = new List<HeroTO>(towers.Count);
		foreach (var tower in towers)
		{
			if (tower.hp > 0) {
				newTowers.Add(tower);
			} else {
				actionEvents.Enqueue(new TowerDestroyedEvent(tower.heroId));
			}
		}
		return newTowers;
	}

	/// <summary>
	/// Removes the dead heroes.
	/// </summary>
	private void RemoveDeadHeroes(BattleProcessContext context)
	{
		BattleOngoingTO progress = context.progress;
		for (int i = 0; i < progress.snakes.Count; i++)
		{
			SnakeTO snakeTO = progress.snakes[i];
			if (snakeTO.heroes.Count == 0)
			{
				continue;
			}
			List<HeroTO> heroesTOs = new List<HeroTO>(snakeTO.heroes.Count); 
			// The leader is noted before filtering so a change of leader can be detected
			// afterwards.
			HeroTO leadHeroTO = snakeTO.heroes[0];
			for (int j = 0; j < snakeTO.heroes.Count; j++)
			{
				HeroTO hero = snakeTO.heroes[j];
				if (hero.hp <= 0)
				{
					// A dead hero whose deathTick is still in the future stays in the snake, which
					// delays its removal.
					if (hero.deathTick > progress.tickNum)
					{
						heroesTOs.Add(hero);
						continue;
					}
					// The last flag marks mirror and summon heroes in the death event.
					HeroDeathEvent heroDeathEvent = new HeroDeathEvent(hero.heroId, hero.templateId, snakeTO.snakeId, hero.mappedPlayerId, hero.lastAttackedFromMappedPlayerId, (hero.isMirror || hero.isSummon));
					context.actionEvents.Enqueue(heroDeathEvent);
					// The snake takes the hero's last source of attack, so the last removed hero
					// decides who gets credit for the snake.
					snakeTO.lastAttackedFromMappedPlayerId = hero.lastAttackedFromMappedPlayerId;
					if (snakeService.IsSnakeNPC(snakeTO))
					{
						npcService.OnNPCHeroKilled(context, hero);
					}
					// The hero leaves the shared lookup at the same time it leaves the snake.
					context.heroLookup.Remove(hero.heroId);
					continue;
				}
				heroesTOs.Add(hero);
			}
			snakeTO.heroes = heroesTOs;

			if (heroesTOs.Count > 0)
			{
				// Comparing ids detects that the leader was removed, so snakeService can refresh
				// the snake.
				if (leadHeroTO.heroId != heroesTOs[0].heroId) //means leading hero were removed
				{
					snakeService.RefreshSnakeAfterLeadDied(snakeTO);
				}
			}
			else //time to kill the snake
			{
				BattlePlayerOngoingTO snakePlayer = progress.GetPlayerProgress(snakeTO.mappedPlayerId);
				// A simulated player's empty snake has its path cleared so it does not keep
				// following an old route.
				if (snakePlayer != null && snakePlayer.isSimulated)
				{
					snakeTO.pathPoints.Clear();
				}
			}
		}
	}

	/// <summary>
	/// Simulates the progress.
	/// This method should be called every tick of the progress
	/// </summary>
	/// <param name="battleProcessContext">Battle process context.</param>
	private void HandleSnakesLifeCycle(BattleProcessContext battleProcessContext)
	{
		List<SnakeTO> snakesTOs = new List<SnakeTO>(battleProcessContext.progress.snakes.Count);
		for (int i = 0; i < battleProcessContext.progress.snakes.Count; i++)
		{
			SnakeTO snakeTO = battleProcessContext.progress.snakes[i];
			// A respawnTick of 0 or less is handed to TryKillingSnake; a positive value is a
			// pending respawn that happens once the current tick reaches it.
			if (snakeTO.respawnTick <= 0)
			{
				snakeService.TryKillingSnake(battleProcessContext, snakeTO);
			}
			//respawn snake if it's time to respawn
			else if (snakeTO.respawnTick <= battleProcessContext.progress.tickNum)
			{
				snakeService.RespawnDeadSnake(battleProcessContext, snakeTO);
			}
			// Mirror snakes with no heroes are dropped from the list; other snakes stay even when
			// empty so they can respawn.
			if (!snakeTO.isMirror || snakeTO.heroes.Count > 0)
			{ // mirror snakes are removed from the match when they're dead
				snakesTOs.Add(snakeTO);
			}
		}
		battleProcessContext.progress.snakes = snakesTOs;
	}

	/// <summary>
	/// Checks the battle end.
	/// </summary>
	/// <returns><c>true</c>, if the battle has ended, <c>false</c> otherwise.</returns>
	private bool CheckBattleEnd(BattleProcessContext context)
	{
		// The map level's win condition decides the end, and a BattleEndEvent is queued each time
		// it returns true.
		bool ended = context.tickConstants.mapLevelTemplate.winCondition.IsBattleEnded(context);
		if (ended)
		{
			context.actionEvents.Enqueue(new BattleEndEvent(context.progress.tickNum));
		}
		return ended;
	}

	/// <summary>
	/// Applies the events.
	/// </summary>
	/// <param name="events">Events.</param>
	/// <param name="context">Context.</param>
	private void ApplyEventsAtTick(Dictionary<long, List<BattleEvent>> events, BattleProcessContext context)
	{
		int currentTick = context.progress.tickNum;
		// Events are keyed by tick; a tick with no entry applies nothing.
		if (!events.ContainsKey(currentTick))
		{
			return;
		}
		List<BattleEvent> battleEvents = events[currentTick];
		// Sorting in place by seqId gives the same order however the events arrived, which keeps a
		// ReverseTick replay consistent with the live run.
		battleEvents.Sort((BattleEvent x, BattleEvent y)=>
		{
			return x.eventKey.seqId.CompareTo(y.eventKey.seqId);
		});
		foreach (BattleEvent battleEvent in battleEvents)
		{
			ApplyBattleEvent(battleEvent, context);
		}

	}

	private void ApplyBattleEvent(BattleEvent e, BattleProcessContext context)
	{
		// Rejected events stay in the list but are skipped, including during replays.
		if (e.rejected)
		{
			return;
		}
		e.ApplyEvent(context);
	}

	/// <summary>
	/// Ticks the tiles.
	/// </summary>
	/// <param name="context">Context.</param>
	private void TickTiles(BattleProcessContext context)
	{
		var progress = context.progress;
		for (int i = 0; i < progress.activeTiles.Count; i++)
		{
			var tile = progress.activeTiles[i];
			// Tiles act only when their nextActiveTick has been reached; a tile not due is left
			// unchanged.
			if(tile.nextActiveTick <= progress.tickNum)
			{
				tile.TickTile(context);
			}
		}
	}
}
