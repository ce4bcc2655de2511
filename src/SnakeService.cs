/*
 * Runs the per-tick logic for snakes, where a snake is an ordered list of heroes that follow a
 * leader along a trail of turning points. Movement works in two steps: TickSnakeEffects caches the
 * current speed boost, then UpdateHeroesPosition uses GetSnakeSpeed to shorten follower gaps and
 * walks the turning points from newest to oldest to place each hero on the trail.
 * ReverseMoveHeroes walks the same trail backwards to push heroes back after a collision, and
 * AddTurningPoint records turns at the leader's position. The remaining methods handle adding and
 * removing heroes, spawn boxes, effects, NPC behaviour, pathfinding, healing, death and respawn.
 * All mutable state lives in the SnakeTO, hero and battle progress objects passed in, never in the
 * service itself.
 */
using common;
using System;
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.action;
using snake.model.effects;
using snake.model.items;

/// <summary>
/// Holds only the collaborator references set in the constructor. Every method reads and writes the
/// snake, hero and progress objects it is given.
/// </summary>
public class SnakeService
{
    /// <summary>
    /// Source of hero, spell, item and behaviour templates and of the battle config values used
    /// here, all read through config.
    /// </summary>
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly BattleInitSettingsHelper battleInitSettingsHelper;
    public readonly HeroService heroService;
    public readonly BattleModelHelper battleModelHelper;
    public readonly DirectionService directionService;
    public readonly PlayerService playerService;
    public readonly LootService lootService;
    public readonly BattleInitializerHelper battleInitializerHelper;
    public readonly SpellService spellService;
    public readonly PathfindingService pathfindingService;

    public SnakeService(BattleConfigHandler battleConfigHandler, BattleInitSettingsHelper battleInitSettingsHelper,
        HeroService heroService, BattleModelHelper battleModelHelper, DirectionService directionService,
        PlayerService playerService, LootService lootService, BattleInitializerHelper battleInitializerHelper,
        SpellService spellService, PathfindingService pathfindingService)
    {
        this.battleInitSettingsHelper = battleInitSettingsHelper;
        this.battleConfigHandler = battleConfigHandler;
        this.heroService = heroService;
        this.battleModelHelper = battleModelHelper;
        this.directionService = directionService;
        this.playerService = playerService;
        this.lootService = lootService;
        this.battleInitializerHelper = battleInitializerHelper;
        this.spellService = spellService;
        this.pathfindingService = pathfindingService;
    }

    /// <summary>
    /// Moves heroes back along their trail by distance units. Turning points are visited from
    /// newest (end of the list) to oldest. Each visit handles the run of heroes, from nextHeroIndex
    /// on, whose direction matches that turning point. A hero either stops short of the point or
    /// snaps onto it and carries the unused distance to the next older point. Turning points that
    /// every hero was pushed past are dropped from the trail.
    /// </summary>
    public void ReverseMoveHeroes(SnakeTO snake, int distance)
    {
        if (snake.heroes.Count == 0)
        {
            return;
        }

        if (snake.turningPoints.Count == 0)
        {
            return;
        }

        // Unused distance per heroId, carried from one turning point to the next older one. A hero
        // with no entry consumes the full distance.
        var amountConsumptionDict = new Dictionary<int, long>();
        // First hero still to be moved. Heroes that stopped short of a turning point are not
        // revisited at older points.
        var nextHeroIndex = 0;

        var newTurningPoints = new List<TurningPoint>(snake.turningPoints.Count);

        for (var currentTPIndex = snake.turningPoints.Count - 1; currentTPIndex >= 0; currentTPIndex--)
        {
            var turningPoint = snake.turningPoints[currentTPIndex];
            if (turningPoint.turnType == TurningPointType.Teleporter || 
                turningPoint.turnType == TurningPointType.TeleporterExit)
            {
                /*
                 * do not reverse this far - could lose track of where
                 * the diff is in teleport networks with curvy paths
                 */
                break;
            }
            // Set once some hero ends up between this turning point and the head, so the point is
            // still needed in the trail.
            bool toAddThisTurningPoint = false;

            // reverse positions until a turning point
            for (var currentHeroIndex = nextHeroIndex; currentHeroIndex < snake.heroes.Count; currentHeroIndex++)
            {
                var hero = snake.heroes[currentHeroIndex];
                // Heroes further back are still on an older segment. They are handled when the
                // outer loop reaches that point, after an earlier snap has switched their
                // direction to match it.
                if (hero.direction != turningPoint.direction)
                {
                    break;
                }

                long amountToConsume;
                if (amountConsumptionDict.ContainsKey(hero.heroId))
                {
                    amountToConsume = amountConsumptionDict[hero.heroId];
                }
                else
                {
                    amountToConsume = distance;
                }

                // The distanceToPoint > 0 check below also keeps a hero sitting exactly on the
                // point out of the division and sends it to the snap branch.
                var distanceToPoint = PointHelper.GetLongDistance(hero.position, turningPoint.position);
                var remainingConsumption = distanceToPoint - amountToConsume;

                // Example: distance 300, hero 1000 units from the point: remaining 700,
                // progressInThousand = 300*1000/1000 = 300, so the hero moves 30% of the way. If
                // the hero were only 200 away, remaining is -100, so it snaps onto the point and
                // carries 100 units on.
                if (remainingConsumption >= 0 && distanceToPoint > 0)
                {
                    // could reach point
                    var progressInThousand = amountToConsume * 1000 / distanceToPoint;
                    hero.position = LongPosition.Lerp(hero.position, turningPoint.position, progressInThousand);
                    // Only a hero that stopped short moves nextHeroIndex forward. A hero that
                    // snapped is checked again at the older point with its new direction.
                    nextHeroIndex = currentHeroIndex + 1;
                    toAddThisTurningPoint = true;
                }
                else
                {
                    // cannot reach point
                    hero.position = turningPoint.position.Clone();

                    // flip heroes that reached that turning point to the new direction
                    if (currentTPIndex > 0)
                    {
                        // The older turning point's direction is the direction of the segment
                        // behind this one, which is the one the hero now sits on.
                        var nextTurningPoint = snake.turningPoints[currentTPIndex - 1];
                        hero.direction = nextTurningPoint.direction;
                    }

                    amountConsumptionDict[hero.heroId] = -remainingConsumption; //left-over consumption
                }
            }

            // Once any turning point has been kept, every older one is kept as well. A lone
            // turning point is always kept so the trail never empties. Insert(0) keeps the
            // original oldest-first order.
            if (newTurningPoints.Count > 0 || toAddThisTurningPoint || snake.turningPoints.Count == 1)
            {
                newTurningPoints.Insert(0, turningPoint);
            }
            //remove all turning points that are reached
        }

        // The snake's head position and facing follow the leader after the push back.
        snake.turningPoints = newTurningPoints;
        snake.snakePosition = snake.heroes[0].position;
        snake.facing = snake.heroes[0].direction;
    }

    /// <summary>
    /// Places every hero on the trail for this tick. Follower gaps are first shrunk by the current
    /// speed. Then the turning points are walked from newest to oldest while the trail length from
    /// the head is summed. Each hero is placed on the segment where its distanceToSnakeHead falls.
    /// Turning points older than the segment holding the last hero are dropped.
    /// </summary>
    public void UpdateHeroesPosition(SnakeTO snake, int tickNum)
    {
        if (snake.heroes.Count <= 0)
        {
            return;
        }

        var speed = GetSnakeSpeed(snake, tickNum);
        UpdateHeroDistanceToHead(snake.heroes, speed);

        long traversedDistanceFromHead = 0;
        var heroIndex = 0;
        // Head-side end of the segment being measured. It starts at snakePosition and moves to
        // each visited turning point in turn.
        var currentEndPosition = snake.snakePosition;

        var newTurningPoints = new List<TurningPoint>(snake.turningPoints.Count);
        
        // Becomes Instant once a TeleporterExit has been passed, and stays so for every hero
        // placed behind it.
        var moveMode = HeroMoveMode.Lerp;
        
        for (var tpIndex = snake.turningPoints.Count - 1; tpIndex >= 0; tpIndex--)
        {
            var turningPoint = snake.turningPoints[tpIndex];
            // Kept in original order. When the early return below fires, only the points walked so
            // far remain, which drops trail no hero occupies.
            newTurningPoints.Insert(0, turningPoint);
            var distanceWithCurrent = PointHelper.GetLongDistance(currentEndPosition, turningPoint.position);

            //only count turning when at the start of each segment
            if (turningPoint.turnType == TurningPointType.Normal ||
                turningPoint.turnType == TurningPointType.TeleporterExit)
            {
                traversedDistanceFromHead += distanceWithCurrent;
            }

            if (turningPoint.turnType == TurningPointType.TeleporterExit)
            {
                moveMode = HeroMoveMode.Instant;
            }

            var positionInTrack = snake.heroes[heroIndex].distanceToSnakeHead;
            while (traversedDistanceFromHead > positionInTrack)
            {
                // Fraction of the segment, measured from the turning point toward the head side.
                // Example: segment 2000 long ending at traversed 2000, hero at 1500:
                // (2000-1500)*1000/2000 = 250, so the hero sits 500 from the turning point and
                // 1500 from the head.
                var progressInThousand = (traversedDistanceFromHead - positionInTrack) * 1000 / distanceWithCurrent;
                snake.heroes[heroIndex].position = LongPosition.Lerp(turningPoint.position, currentEndPosition, progressInThousand);
                // Every hero placed on this segment takes the segment's direction, which is stored
                // on its turning point.
                snake.heroes[heroIndex].direction = turningPoint.direction;
                snake.heroes[heroIndex].moveMode = moveMode;

                heroIndex += 1;
                if (heroIndex >= snake.heroes.Count)
                {
                    snake.turningPoints = newTurningPoints;
                    return;
                }

                positionInTrack = snake.heroes[heroIndex].distanceToSnakeHead;
            }

            currentEndPosition = turningPoint.position;
        }

        // Heroes whose distance exceeds the whole trail are parked on the oldest turning point and
        // keep their direction. In this case the turning point list is left unchanged.
        for (; heroIndex < snake.heroes.Count && snake.turningPoints.Count > 0; heroIndex++)
        {
            snake.heroes[heroIndex].position = snake.turningPoints[0].position;
            snake.heroes[heroIndex].moveMode = moveMode;
        }
    }

    /// <summary>
    /// Returns 0 while the snake cannot move this tick. Otherwise it returns the leader-based speed
    /// plus the cached boost, floored at 1. Example: raw 100 and boost -150 give 1, so a negative
    /// boost never stops a movable snake.
    /// </summary>
    public int GetSnakeSpeed(SnakeTO snake, int tickNum)
    {
        if (!snake.IsSnakeMovable(tickNum))
        {
            return 0;
        }

        return Math.Max(GetSnakeRawSpeed(snake) + snake.speedBoostReadonlyCache, 1);
    }

    /// <summary>
    /// Steers the snake toward the next scheduled path point by adding a turning point in its
    /// direction. Nothing happens during a teleport or when there is no path. currentPathPointIdx
    /// must be a valid index into pathPoints; RequestPathForSnake resets it to 0.
    /// </summary>
    public void FollowScheduledPath(SnakeTO snake)
    {
        if (snake.teleportExpiryTick > 0)
        {
            return;
        }
        
        if (snake.pathPoints == null || snake.pathPoints.Equals(null) || snake.pathPoints.Count == 0)
        {
            return;
        }

        var point = snake.pathPoints[snake.currentPathPointIdx];
        var distance = LongPosition.Distance(snake.snakePosition, point);
        // Points closer than 250 units count as reached and are skipped. Reaching the last point
        // clears the path and returns without adding a turn.
        while (distance < 250)
        {
            // the snake has reached point or moved close to it
            snake.currentPathPointIdx++;
            if (snake.currentPathPointIdx >= snake.pathPoints.Count)
            {
                snake.pathPoints.Clear();
                return;
            }

            point = snake.pathPoints[snake.currentPathPointIdx];
            distance = LongPosition.Distance(snake.snakePosition, point);
        }

        var targetPoint = point - snake.snakePosition;
        var direction = directionService.GetDirectionOfAimPosition(targetPoint);
        AddTurningPoint(snake, direction);
    }

    /// <summary>
    /// Recomputes speedBoostReadonlyCache from the speed effect, or sets it to 0 when there is
    /// none. GetSnakeSpeed only reads the cache, so this must run first in a tick for the boost to
    /// be current.
    /// </summary>
    public void TickSnakeEffects(SnakeTO snake, int currentTick)
    {
        StatsEffects speedEffect;
        snake.appliedEffects.TryGetValue(EffectType.SpeedEffect, out speedEffect);
        var speedBoost = 0;
        if (speedEffect != null)
        {
            speedBoost += speedEffect.GetAndUpdateSpeedBoost(currentTick);
        }

        snake.speedBoostReadonlyCache = speedBoost; 
    }

    /// <summary>
    /// Creates the speed effect container on first use. Each call appends a separate entry, so two
    /// boosts with the same endTick both exist.
    /// </summary>
    public void AddSpeedBoostEffect(SnakeTO snake, int boostAmount, int endTick)
    {
        StatsEffects speedEffect;
        if (snake.appliedEffects.ContainsKey(EffectType.SpeedEffect))
        {
            speedEffect = snake.appliedEffects[EffectType.SpeedEffect];
        }
        else
        {
            speedEffect = new StatsEffects();
            snake.appliedEffects[EffectType.SpeedEffect] = speedEffect;
        }

        var statsEffect = new StatsEffect();
        statsEffect.amount = boostAmount;
        statsEffect.endTick = endTick;
        
        speedEffect.effect.Add(statsEffect);
    }

    /// <summary>
    /// Does nothing when the snake has no effects of this type. Only the first entry whose endTick
    /// matches is expired.
    /// </summary>
    public void RemoveEffect(SnakeTO snake, EffectType effectType, int endTick)
    {
        StatsEffects statsEffects;
        snake.appliedEffects.TryGetValue(effectType, out statsEffects);
        if (statsEffects == null)
        {
            return;
        }
        
        // find the appropriate effect by endTick and set the endTick to 0 - the next tick will clean it out
        foreach (var effect in statsEffects.effect)
        {
            if (effect.endTick != endTick)
            {
                continue;
            }

            effect.endTick = 0;
            return;
        }
    }

    /// <summary>
    /// The leader's speed is computed by heroService with snake.speed as input. With no heroes, or
    /// a null leader, the snake's own speed is used.
    /// </summary>
    private int GetSnakeRawSpeed(SnakeTO snake)
    {
        return snake.heroes.Count > 0 && snake.heroes[0] != null ? heroService.GetHeroSpeed(snake.heroes[0],snake.speed) : snake.speed;
    }

    /// <summary>
    /// The leader is always at distance 0. Follower i closes in by speed each tick but never comes
    /// closer than i*1000. Example: the third hero (i = 2) at 2600 with speed 300 goes to 2300; at
    /// 2100 it goes to max(2000, 1800) = 2000.
    /// </summary>
    public void UpdateHeroDistanceToHead(List<HeroTO> heroes, int speed)
    {
        if (heroes.Count <= 0)
        {
            return;
        }

        heroes[0].distanceToSnakeHead = 0;
        for (var i = 1; i < heroes.Count; i++)
        {
            heroes[i].distanceToSnakeHead = Math.Max(i * 1000, heroes[i].distanceToSnakeHead - speed);
        }
    }

    /// <summary>
    /// Rebuilds the snake's bound as the union of each hero's box, sized by the hero template's
    /// boundingRadius. With no heroes the bound stays as Reset left it. A single box object is
    /// reused for every hero.
    /// </summary>
    public void UpdateSnakeBoundingBox(SnakeTO snake)
    {
        snake.bound.Reset();
        var hBB = new BoundingBoxTO();
        for (var i = 0; i < snake.heroes.Count; i++)
        {
            var hero = snake.heroes[i];
            // Throws when a hero's owner id differs from this snake, so ownership must be updated
            // whenever a hero moves between snakes.
            if (hero.belongsTOSnakeId != snake.snakeId)
            {
                throw new Exception("hero snake id out of sync. snakeId: " + snake.snakeId + ", heroSnakeId: " +
                                    hero.belongsTOSnakeId);
            }
            var heroTemplate = battleConfigHandler.config.HeroById(hero.templateId);
            hBB.SetBB(hero.position, (int)heroTemplate.boundingRadius);
            snake.bound.Grow(hBB);
        }
    }

    /// <summary>
    /// A position of -1 means the deck order from the battle init settings decides the position. A
    /// hero not found in the player's init deck gets 9999999, which is past the end of the list, so
    /// AddHeroToSnake appends it.
    /// </summary>
    public void AddHeroToSnakeOrdered(SnakeTO snake, HeroTO addedHero, BattleProcessContext context,int snakePosition = -1)
    {
        if (snakePosition == -1)
        {
            snakePosition = context.tickConstants.battleInitSettings.GetPlayerBattleHeroInit(snake.mappedPlayerId,
                addedHero.templateId, out var initHero);
            if (initHero == null)
            {
                snakePosition = 9999999;
            }
        }
        AddHeroToSnake(snake,addedHero,context.tickConstants.mapTemplate,snakePosition,context.progress.tickNum);
    }

    /// <summary>
    /// Any position past the last index appends the hero. Otherwise the hero is inserted there and
    /// later heroes shift back. Heroes with a spell template start with their spell on cooldown:
    /// nextSpellAvailableTick = currentTickNum + the template's cooldown for this map.
    /// </summary>
    public void AddHeroToSnake(SnakeTO snake, HeroTO addedHero, MapTemplate mapTemplate, int position, int currentTickNum = 0)
    {
        if (position > snake.heroes.Count - 1)
        {
            snake.heroes.Add(addedHero);
        }
        else
        {
            snake.heroes.Insert(position, addedHero);
        }
        addedHero.belongsTOSnakeId = snake.snakeId;

        // if hero can cast spells, start at cooldown
        var spellTemplate = battleConfigHandler.config.GetSpellTemplate(addedHero.spellTemplateId);
        if (spellTemplate == null)
        {
            return;
        }

        var heroSpellEndCooldownTick = spellTemplate.GetActualCooldownTicks(currentTickNum, mapTemplate);
        addedHero.nextSpellAvailableTick = currentTickNum + heroSpellEndCooldownTick;
    }

    /// <summary>
    /// Only respawnTick decides readiness; tickNum is not used. RespawnDeadSnake sets respawnTick
    /// back to 0.
    /// </summary>
    public bool IsSnakeReadyForTick(SnakeTO snake, int tickNum)
    {
        return snake.respawnTick <= 0;
    }

    /// <summary>
    /// Returns null for an empty snake. Otherwise returns a box centred on the leader, sized by its
    /// template radius.
    /// </summary>
    public BoundingBoxTO GetSnakeLeaderBoundingBox(SnakeTO snake)
    {
        if (snake.heroes.Count <= 0)
        {
            return null;
        }

        var headHero = snake.GetSnakeLeader();
        var headTemplate = battleConfigHandler.config.HeroById(headHero.templateId);

        var headBoundingBox = new BoundingBoxTO(headHero.position, (int)headTemplate.boundingRadius);

        return headBoundingBox;
    }

    /// <summary>
    /// Returns a box of the leader's size shifted from the first hero by radius + boundingBuffer in
    /// the given direction. Example: radius 400, buffer 100, North, head at (0,0): the box is
    /// centred at (0,500). Returns null for an empty snake.
    /// </summary>
    public BoundingBoxTO GetSnakeLeaderDirectionBoundingBox(SnakeTO snake, Direction direction, long boundingBuffer = 0)
    {
        if (snake.heroes.Count <= 0)
        {
            return null;
        }

        var head = snake.GetSnakeLeader();
        var heroTemplate = battleConfigHandler.config.HeroById(head.templateId);

        var position = GetPositionAroundSnake(snake, direction, heroTemplate.boundingRadius + boundingBuffer);

        var boundingBox = new BoundingBoxTO(position, (int)heroTemplate.boundingRadius);

        return boundingBox;
    }

    public BoundingBoxTO GetInfrontOfSnakeLeaderBoundingBox(SnakeTO snake)
    {
        return GetSnakeLeaderDirectionBoundingBox(snake, snake.facing);
    }

    public HeroTemplate GetSnakeLeaderHeroTemplate(SnakeTO snake)
    {
        if (snake.heroes.Count <= 0)
        {
            return null;
        }
        var headHero = snake.GetSnakeLeader();
        if (headHero == null)
        {
            return null;
        }

        return battleConfigHandler.config.HeroById(headHero.templateId);
    }

    /// <summary>
    /// North adds to y and East adds to x. Any other Direction value returns the newly constructed
    /// position with no coordinates assigned.
    /// </summary>
    private LongPosition GetPositionAroundSnake(SnakeTO snake, Direction direction, long distance)
    {
        var position = new LongPosition();

        var headPosition = snake.heroes[0].position;
        if (direction == Direction.North)
        {
            position.x = headPosition.x;
            position.y = headPosition.y + distance;
        }
        else if (direction == Direction.South)
        {
            position.x = headPosition.x;
            position.y = headPosition.y - distance;
        }
        else if (direction == Direction.East)
        {
            position.x = headPosition.x + distance;
            position.y = headPosition.y;
        }
        else if (direction == Direction.West)
        {
            position.x = headPosition.x - distance;
            position.y = headPosition.y;
        }

        return position;
    }

    public bool IsSnakeAlive(SnakeTO snake)
    {
        return snake.heroes.Count > 0;
    }

    /// <summary>
    /// Removes the hero first, then sets its hp to 0 and records who attacked it. The hero object
    /// itself stays usable by the caller.
    /// </summary>
    public void RemoveAndKillHero(SnakeTO snake, HeroTO heroToRemove, int attackerMapedPlayerId)
    {
        RemoveHeroFromSnake(snake, heroToRemove);
        heroToRemove.hp = 0;
        heroToRemove.lastAttackedFromMappedPlayerId = attackerMapedPlayerId;
    }

    public void RemoveHeroFromSnake(SnakeTO snake, HeroTO heroToRemove)
    {
        snake.heroes.Remove(heroToRemove);
    }

    /// <summary>
    /// Pulls the head back to the new leader after the old one has been removed. snakePosition
    /// steps back through the newest turning points while the remaining distance is longer than the
    /// step. Those points are removed from the trail. The snake is also un-stopped, even when it
    /// has no heroes left.
    /// </summary>
    public void RefreshSnakeAfterLeadDied(SnakeTO snake)
    {
        snake.isStopped = false;
        if (snake.heroes.Count == 0)
        {
            return;
        }

        RefreshHeroDistanceWhenHeadIsDead(snake);

        //traverse the TPs behind it to correct the positions
        var distance = (float)snake.heroes[0].distanceToSnakeHead;
        if (snake.turningPoints.Count > 0)
        {
            while (snake.turningPoints.Count > 0)
            {
                var turningPoint = snake.turningPoints[snake.turningPoints.Count - 1];
                var tpPosition = turningPoint.position;
                var distanceWThis = PointHelper.GetLongDistance(tpPosition, snake.snakePosition);
                if (distanceWThis < distance)
                {
                    snake.snakePosition = tpPosition.Clone();
                    snake.turningPoints.RemoveAt(snake.turningPoints.Count - 1);
                    distance -= distanceWThis;
                }
                else
                {
                    // Stopping short of a turning point puts the head on the leader and faces it
                    // along the segment the leader is on.
                    snake.snakePosition = snake.heroes[0].position.Clone();
                    snake.facing = turningPoint.direction;
                    break;
                }
            }
        }
        else
        {
            snake.snakePosition = snake.heroes[0].position.Clone();
        }
    }

    /// <summary>
    /// Shifts every hero one slot (1000 units) toward the head, floored at 0. The minimum gaps of
    /// i*1000 then line up with the new indexes.
    /// </summary>
    public void RefreshHeroDistanceWhenHeadIsDead(SnakeTO snake)
    {
        foreach (var hero in snake.heroes)
        {
            hero.distanceToSnakeHead = Math.Max(0,hero.distanceToSnakeHead-1000);
        }
    }

    /// <summary>
    /// Records a turn at the leader's current position and resyncs snakePosition to a copy of it.
    /// Later leader moves therefore do not change the stored head position.
    /// </summary>
    public void AddTurningPoint(SnakeTO snake, Direction direction)
    {
        if (snake == null || snake.heroes.Count <= 0)
        {
            return;
        }

        snake.facing = direction;

        PointHelper.AddTurningPoint(snake.heroes[0].position, snake.facing, snake.turningPoints);

        snake.snakePosition = snake.heroes[0].position.Clone();
    }

    /// <summary>
    /// Replaces the oldest turning point with one at the last hero's position and direction, so the
    /// trail reaches exactly to the tail. turningPoints must hold at least one entry before this is
    /// called.
    /// </summary>
    public void AddTurningPointAtTheLastHero(SnakeTO snake)
    {
        if (snake == null || snake.heroes.Count <= 0)
        {
            return;
        }

        snake.turningPoints.RemoveAt(0);

        var lastHero = snake.heroes[snake.heroes.Count - 1];
        var turningPoint = new TurningPoint();
        turningPoint.position = lastHero.position;
        turningPoint.direction = lastHero.direction;
        snake.turningPoints.Insert(0, turningPoint);
    }

    public bool IsSnakeNPC(SnakeTO snake)
    {
        return snake.isNpcSnake;
    }

    public bool IsSnakeMirror(SnakeTO snake)
    {
        return snake != null && snake.isMirror;
    }

    /// <summary>
    /// A snake counts as a player snake when the progress has player progress for its
    /// mappedPlayerId.
    /// </summary>
    public bool IsSnakePlayer(SnakeTO snake, BattleOngoingTO progress)
    {
        var globalPlayerProgress = progress.GetPlayerProgress(snake.mappedPlayerId);
        if (globalPlayerProgress != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same lookup as IsSnakePlayer, and additionally requires that player progress to be marked
    /// simulated.
    /// </summary>
    public bool IsSnakePlayerSimulator(SnakeTO snake, BattleOngoingTO progress)
    {
        var globalPlayerProgress = progress.GetPlayerProgress(snake.mappedPlayerId);
        if (globalPlayerProgress != null && globalPlayerProgress.isSimulated)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Runs the leader's behaviour for one tick through a fresh BehaviourContext. The resulting
    /// target, path, path index and collision flags are then copied back into the leader's
    /// behaviourState so the next tick continues from them. Snakes with no leader are skipped.
    /// </summary>
    public void BehaveNpcSnake(BattleProcessContext battleProcessContext, SnakeTO snake, ReActor reactor)
    {
        var head = snake.GetSnakeLeader();
        if (head == null)
        {
            return;
        }
        var context = new BehaviourContext(battleProcessContext, snake, LongPosition.Zero(), head);

        var behaviourState = head.behaviourState;


        if (behaviourState.behaviour  == null)
        {
            FPLogger.ErrorCh("code", 1, "behaviour is missing");
        }
        behaviourState.behaviour.Behave(context, reactor);

        behaviourState.targetPosition = context.targetPosition;
        behaviourState.startingPosition = context.startedPosition;
        behaviourState.path = context.path;
        behaviourState.pathProgressIndex = context.pathIndex;
        behaviourState.isCollided = context.isCollidedStatic;
        behaviourState.isCollidedHero = context.isCollidedHero;
    }

    /// <summary>
    /// The box id comes from the same NextHeroId counter as heroes. Both the position and the hero
    /// data are copied from the arguments.
    /// </summary>
    public SpawnedBoxTO CreateBox(BattleOngoingTO progress, BattleInitTO battleInitSettings, int mappedPlayerId, LongPosition spawnPosition,BattlePlayerInitHeroTO heroInBox)
    {
        var newBox = new SpawnedBoxTO()
        {
            position = new LongPosition(spawnPosition),
            id = progress.NextHeroId(),
            mappedPlayerId = mappedPlayerId,
            spawnedHero = heroInBox.Clone()
        };
        
        return newBox;
    }

    /// <summary>
    /// Towers are searched before player bases. The first hero with the id is returned, or null
    /// when none has it.
    /// </summary>
    public HeroTO GetTowerById(int towerId, List<HeroTO> playerBases, List<HeroTO> towers)
    {
        foreach (var t in towers)
        {
            if (t.heroId == towerId)
                return t;
        }
        foreach (var b in playerBases)
        {
            if (b.heroId == towerId)
                return b;
        }

        return null;
    }
    
    public void StopSnake(SnakeTO snake)
    {
        snake.isStopped = true;
    }
    
    public void TurnOppositeDirection(SnakeTO snake)
    {
        var oppositeDirection = directionService.GetOppositeDirectionFromCurrent(snake.facing);
        AddTurningPoint(snake, oppositeDirection);
    }

    /// <summary>
    /// Removes only the first box that matches both the player and the hero template. Its spawn
    /// point is freed and an event is queued for it.
    /// </summary>
    public void RemoveSpawnBox(BattleOngoingTO progress, int mappedPlayerId, string heroTemplateId, Queue<ActionEvent> actionEvents)
    {
        for (var index = 0; index < progress.spawnedBoxes.Count; index++)
        {
            var box = progress.spawnedBoxes[index];
            if (box.spawnedHero.heroTemplateId != heroTemplateId || box.mappedPlayerId != mappedPlayerId)
            {
                continue;
            }

            progress.spawnedBoxes.RemoveAt(index);
            var playerProgress = progress.GetPlayerProgress(mappedPlayerId);
            DestrySpawnBox(playerProgress, box, actionEvents);
            return;
        }
    }

    /// <summary>
    /// Rebuilds the list without this player's boxes. Each removed box frees its spawn point and
    /// queues an event.
    /// </summary>
    public void RemoveAllSpawnBoxes(BattleOngoingTO progress, int mappedPlayerId, Queue<ActionEvent> actionEvents)
    {
        var filteredBoxes = new List<SpawnedBoxTO>(progress.spawnedBoxes.Count);
        var playerProgress = progress.GetPlayerProgress(mappedPlayerId);
        for (var i = 0; i < progress.spawnedBoxes.Count; i++)
        {
            var box = progress.spawnedBoxes[i];
            if (box.mappedPlayerId == mappedPlayerId)
            {
                DestrySpawnBox(playerProgress, box, actionEvents);
            }
            else
            {
                filteredBoxes.Add(box);
            }
        }

        progress.spawnedBoxes = filteredBoxes;
    }

    private void DestrySpawnBox(BattlePlayerOngoingTO playerProgress, SpawnedBoxTO spawnBox, Queue<ActionEvent> actionEvents)
    {
        // indexOfSpawnPoint must be a valid index into this player's heroSpawnPoints.
        playerProgress.heroSpawnPoints[spawnBox.indexOfSpawnPoint].isTaken = false;
        actionEvents.Enqueue(new SnakeEatsNPCEvent(spawnBox));
    }

    /// <summary>
    /// Sets the stop flag on the leader's combined stats. This is separate from snake.isStopped,
    /// which StopSnake sets.
    /// </summary>
    public void ToggleLeaderMovement(SnakeTO snake, bool shouldMove)
    {
        if (snake == null || snake.heroes.Count == 0)
        {
            return;
        }

        var hero = snake.heroes[0];
        hero.combinedStats.isStopped = !shouldMove;
    }

    /// <summary>
    /// Picks a random starting snake, then checks at most every snake once, wrapping past the end.
    /// Snakes with no heroes, on the origin's team, or NPC snakes are skipped. Example: 4 snakes
    /// starting at 2 are checked in order 2, 3, 0, 1. Returns null when none qualifies.
    /// </summary>
    public SnakeTO GetRandomSnakeFromDifferentTeam(BattleOngoingTO progress, RandomNumberGenerator rng, int originSnakeMappedPlayerId)
    {
        var index = rng.GetInRangeWithRecord(progress, 0, progress.snakes.Count - 1);
        for (var i = 0; i < progress.snakes.Count; i++)
        {
            var snake = progress.snakes[index];
            if (snake.heroes.Count <= 0 ||
                battleModelHelper.ArePlayersOnSameTeam(progress.teams, snake.mappedPlayerId, originSnakeMappedPlayerId) ||
                IsSnakeNPC(snake))
            {
                index = index == progress.snakes.Count - 1 ? 0 : index + 1;
                continue;
            }

            return snake;
        }

        return null;
    }
    
    /// <summary>
    /// The weakest hero is the one missing the most hp (max health minus current hp). Ties keep the
    /// earlier hero, so the leader wins a tie.
    /// </summary>
    public HeroTO GetWeakestHero(SnakeTO snake)
    {
        if (snake.heroes.Count == 0)
        {
            return null;
        }
        
        if (snake.heroes.Count == 1)
        {
            return snake.heroes[0];
        }

        var weakestHero = snake.heroes[0];
        var weakestHeroMissingHP = heroService.GetHeroMaxHealth(weakestHero) - weakestHero.hp;
        for (var i = 1; i < snake.heroes.Count; i++)
        {
            var candidate = snake.heroes[i];
            var missingHP = heroService.GetHeroMaxHealth(candidate) - candidate.hp;
            
            if (weakestHeroMissingHP < missingHP)
            {
                weakestHero = candidate;
                weakestHeroMissingHP = missingHP;
            }
        }
        return weakestHero;
    }

    /// <summary>
    /// Builds an NPC hero from the unit's level id and adds it at position. If the hero cannot be
    /// created, a log event is queued and nothing is added. The hero starts at the snake's head,
    /// facing the same way. It uses the template's first spell, gets a no-collision window, and
    /// gets a new behaviour from the predefined template.
    /// </summary>
    public void AddNpcHeroToNpcSnake(SnakeTO npcSnakeTO, BattleOngoingTO progress, NPCSpawnUnit npcUnit, int position,
        string behaviourId, Queue<ActionEvent> actionEvents)
    {
        LevelIdHelper.SplitLevelId(npcUnit.npcHeroLevelTemplateId, out var npcHeroTemplateId, out var npcHeroLevel);
        var npcHeroTemplate = battleConfigHandler.config.HeroById(npcHeroTemplateId);
        var hero = heroService.CreateNpcHero(npcHeroTemplateId, npcHeroLevel, progress.NextHeroId(), npcUnit.skinId);
        if (hero == null)
        {
            actionEvents.Enqueue(new LogEventOnLoggly("SnakeService.AddNpcHeroToNpcSnake", "npcHeroLevelTemplateId=" + npcUnit.npcHeroLevelTemplateId + ", npcTemplateId=" + npcHeroTemplateId + ", npcLevel=" + npcHeroLevel));
            return;
        }

        AddHeroToSnake(npcSnakeTO, hero, null, position);
        hero.position = new LongPosition(npcSnakeTO.snakePosition);
        hero.direction = npcSnakeTO.facing;
        hero.mappedPlayerId = npcSnakeTO.mappedPlayerId;

        if (npcHeroTemplate.spellsTemplateId.Count > 0)
        {
            hero.spellTemplateId = npcHeroTemplate.spellsTemplateId[0];
        }

        hero.noCollisionUntilTick =
            progress.tickNum + battleConfigHandler.config.root.battleConfig.newNpcNoCollisionTicks;

        // Converts the no-collision window to milliseconds for the event. Example: 10 ticks at 100
        // ms each gives 1000 ms.
        var noCollisionTimeMs = battleConfigHandler.config.root.battleConfig.newNpcNoCollisionTicks *
                                battleConfigHandler.config.root.battleConfig.battleTickIntervalMs;

        var behaviourTemplate = battleConfigHandler.config.GetPredefinedBehaviourTemplate(behaviourId);
        var behaviourState = new BehaviourStateTO();
        behaviourState.behaviour = behaviourTemplate.behaviourTemplate.CreateBehaviourTO();

        hero.behaviourState = behaviourState;
        hero.belongsTOSnakeId = npcSnakeTO.snakeId;

        actionEvents.Enqueue(new NewHeroAddedEvent(hero, npcSnakeTO, noCollisionTimeMs));
    }

    /// <summary>
    /// Clears the respawn and killed ticks for every non-mirror snake, but rebuilds only player
    /// snakes. A player snake is placed at a random spawn point, or at (0,0) facing North when
    /// there is none. It is refilled from the deck, its spawn boxes are cleared, it gets the
    /// respawn shield item if one is configured, and its trail restarts with a single turning
    /// point.
    /// </summary>
    public void RespawnDeadSnake(BattleProcessContext context, SnakeTO snakeTO)
    {
        if (snakeTO.isMirror)
        {
            // mirror snake should not respawn - this is a copy of the player snake
            return;
        }
        var progress = context.progress;
        var tickConstants = context.tickConstants;
        var actionEvents = context.actionEvents;
        var mapTemplate = tickConstants.mapTemplate;
        
        snakeTO.respawnTick = 0;
        snakeTO.killedTick = 0;

        if (!IsSnakeNPC(snakeTO))
        {
            var spawnPoint = battleInitSettingsHelper.GetRandomPlayerSpawnPoint(context, mapTemplate, snakeTO.mappedPlayerId);
            snakeTO.snakePosition = spawnPoint != null ? spawnPoint.position : new LongPosition(0,0);
            snakeTO.facing = spawnPoint != null ? (spawnPoint.data as PlayerSpawnEditorPointData).direction : Direction.North;
            
            snakeTO.nextSpellAvailableTick = progress.tickNum;
            
            var player = tickConstants.battleInitSettings.GetPlayer(snakeTO.mappedPlayerId);
            var playerBattleProgress = progress.GetPlayerProgress(snakeTO.mappedPlayerId);

            // Example: heroCubeCount 2, deck of 5, map max 4: min(3, min(5, 4)) = 3 heroes, taken
            // from the front of the deck.
            var numHeroesToAdd = Math.Min(snakeTO.heroCubeCount + 1, Math.Min(player.initDeckHeros.Count, mapTemplate.maxHeroesInTeam));
            for (var heroIndex = 0; heroIndex < numHeroesToAdd; heroIndex++)
            {
                var hero = CreateAndAddHeroToSnake(player.initDeckHeros[heroIndex], heroIndex, snakeTO, context, playerBattleProgress, actionEvents);
                hero.position = snakeTO.snakePosition;
            }

            snakeTO.heroCubeCount = 0;
            RemoveAllSpawnBoxes(progress, snakeTO.mappedPlayerId, actionEvents);

            if (battleConfigHandler.config.root.battleConfig.initSnakeRespawnShieldItemTemplateId != null)
            {
                var shieldItemTemplate =
                    battleConfigHandler.config.GetItemTemplate(
                        battleConfigHandler.config.root.battleConfig.initSnakeRespawnShieldItemTemplateId);
                var shieldItemTO = shieldItemTemplate.CreateSingleItemTO(context);
                shieldItemTO.templateId =
                    battleConfigHandler.config.root.battleConfig.initSnakeRespawnShieldItemTemplateId;
                // The shield is applied through the item's normal pickup handling, as if the snake
                // had collided with the item.
                shieldItemTO.HandleItemCollision(context,snakeTO);
            }

            // The old trail belongs to the previous life. Clearing it before AddTurningPoint
            // leaves one point at the spawn position.
            snakeTO.turningPoints.Clear();
            AddTurningPoint(snakeTO, snakeTO.facing);
        }
    }

    /// <summary>
    /// Makes the snake invincible until completedTick and schedules a cancel action at that same
    /// tick.
    /// </summary>
    private void AddRespawnInvincibilityToSnake(BattleProcessContext context, SnakeTO snakeTO, BattleOngoingTO progress)
    {
        var cancelAction = new RespawnInvincibleCancelActionTO();
        cancelAction.snakeId = snakeTO.snakeId;

        var completedTick = progress.tickNum + battleConfigHandler.config.root.battleConfig.snakeRespawnInvincibleDurationTicks;
        RespawnInvincibleCancelActionTO.Invincible(context, snakeTO, completedTick);

        context.repositoryFactory.battleModelHelper.ScheduleActionInProgress(progress, completedTick, cancelAction);
    }

    /// <summary>
    /// The new hero is inserted at its deck index with cooldown counted from the current tick. A
    /// creation event is queued, and the hero is returned so the caller can place it.
    /// </summary>
    public HeroTO CreateAndAddHeroToSnake(BattlePlayerInitHeroTO initHero, int heroDeckPosition, SnakeTO snakeTO,
        BattleProcessContext context, BattlePlayerOngoingTO playerProgress, Queue<ActionEvent> actionEvents)
    {
        var newHero = heroService.CreateHero(initHero, context.progress.NextHeroId(), snakeTO.mappedPlayerId);
        AddHeroToSnake(snakeTO, newHero, context.tickConstants.mapTemplate, heroDeckPosition, context.progress.tickNum);
        actionEvents.Enqueue(new NewHeroAddedEvent(newHero, snakeTO, 0));
        return newHero;
    }

    /// <summary>
    /// Updates death counters and unfreezes the snake. It then sets when the snake respawns: after
    /// the NPC or player delay when it should respawn, or at the end of the battle when it is dead.
    /// Either way the level's win condition is told about the kill.
    /// </summary>
    public void KillSnake(SnakeTO snakeTO, BattleProcessContext context)
    {
        var progress = context.progress;
        var tickConstants = context.tickConstants;
        var mapTemplate = tickConstants.mapTemplate;
        snakeTO.numberOfTimesDied++; //nod / player numberOfTimesDied should only be used for showing in UI
        snakeTO.snakeDeathCount++;
        snakeTO.frozenToTick = 0;
        snakeTO.isStopped = false;
        // The death count is mirrored into the player's progress only for real player snakes;
        // mirrors are excluded.
        if (progress.playerProgress.ContainsKey(snakeTO.mappedPlayerId) && !snakeTO.isMirror)
        {
            progress.playerProgress[snakeTO.mappedPlayerId].numberOfTimesDied = snakeTO.numberOfTimesDied;
        }

        if (battleInitSettingsHelper.ShouldSnakeRespawn(context, snakeTO))
        {
            snakeTO.respawnTick = progress.tickNum + 
                                  (IsSnakeNPC(snakeTO) ? mapTemplate.npcRespawnTimeTicks : mapTemplate.respawnTimeTicks);
            context.actionEvents.Enqueue(new RespawnSnakeEvent(progress.tickNum,snakeTO.mappedPlayerId, snakeTO.snakeId, snakeTO.lastAttackedFromMappedPlayerId));
        }
        else if (snakeTO.IsDead())
        {
            snakeTO.respawnTick = mapTemplate.battleDurationInTicks; // never respawn
        }

        context.tickConstants.mapLevelTemplate.winCondition.OnSnakeKilled(context, snakeTO);
    }

    /// <summary>
    /// Health percent uses integer division and must be strictly below the threshold. Example: hp
    /// 49 of 200 gives 24, which is low for a threshold of 25. An empty snake returns false.
    /// </summary>
    public bool AreAllHeroesWithLowHealth(SnakeTO snake, int lowHealthPercentage)
    {
        if (snake.heroes.Count > 0)
        {
            var numOfHeroesWithLowHealth = 0;
            for (var i = 0; i < snake.heroes.Count; i++)
            {
                var hero = snake.heroes[i];
                var currentHealthInPercent = hero.hp*100/heroService.GetHeroMaxHealth(hero);
                if (currentHealthInPercent < lowHealthPercentage)
                {
                    numOfHeroesWithLowHealth += 1;
                }
            }

            return numOfHeroesWithLowHealth == snake.heroes.Count;
        }

        return false;
    }
    
    /// <summary>
    /// Uses the same integer percent test as AreAllHeroesWithLowHealth, but returns true on the
    /// first low hero. An empty snake returns false.
    /// </summary>
    public bool IsAnyHeroWithLowHealth(SnakeTO snake, int lowHealthPercentage)
    {
        if (snake.heroes.Count > 0)
        {
            for (var i = 0; i < snake.heroes.Count; i++)
            {
                var hero = snake.heroes[i];
                var currentHealthInPercent = hero.hp*100/heroService.GetHeroMaxHealth(hero);
                if (currentHealthInPercent < lowHealthPercentage)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A new path is requested only when there is none or its final point differs from the target.
    /// Otherwise the current path is kept and true is returned.
    /// </summary>
    public bool UpdateCurrentSnakePath(BattleProcessContext battleProcessContext, SnakeTO snake, LongPosition position)
    {
        if (snake.pathPoints.Count == 0)
            return RequestPathForSnake(battleProcessContext, snake, position);

        var finalPoint = snake.pathPoints[snake.pathPoints.Count - 1];

        if (finalPoint.x != position.x || finalPoint.y != position.y)
        {
            return RequestPathForSnake(battleProcessContext, snake, position);
        }

        return true;
    }

    public void AbortCurrentPath(SnakeTO snake)
    {
        snake.pathPoints.Clear();
    }

    /// <summary>
    /// The step size is the leader's bounding radius plus 250, or 0 with no leader. The last
    /// argument tells the pathfinder whether the snake had no path. An empty result leaves the old
    /// path and index untouched and returns false. A new path restarts at index 0 and records the
    /// tick.
    /// </summary>
    private bool RequestPathForSnake(BattleProcessContext battleProcessContext, SnakeTO snake, LongPosition position)
    {
        var heroTemplate = GetSnakeLeaderHeroTemplate(snake);
        var superStep = heroTemplate == null ? 0 : heroTemplate.boundingRadius + 250L;
        var newPath = pathfindingService.RequestPath(battleProcessContext, snake.snakePosition, position, superStep, snake.pathPoints.Count == 0);
        if (newPath.Count == 0)
        {
            return false;
        }

        snake.pathPoints = newPath;
        snake.currentPathPointIdx = 0;
        snake.lastChangePathPointsTick = battleProcessContext.progress.tickNum;
        return true;
    }

    /// <summary>
    /// Handles a snake that hit something. NPC and simulated-player leaders are flagged as
    /// collided. With collision config present, heroes may take damage, the snake is pushed back
    /// along its trail, made dizzy, and a revive action is scheduled. Without config only the flag
    /// is set.
    /// </summary>
    public void CollideDizzySnake(BattleProcessContext context, SnakeTO snake, bool withoutDamage)
    {
        var head = snake.GetSnakeLeader();

        if (IsSnakeNPC(snake) || IsSnakePlayerSimulator(snake, context.progress))
            head.behaviourState.isCollided = true;
        
        var collisionConfig = context.repositoryFactory.battleConfigHandler.config.root.battleConfig.snakeCollision;
        if (collisionConfig == null)
        {
            return;
        }

        if (!withoutDamage && collisionConfig.snakeCollisionDamagePercentage > 0)
        {
            for (var i = 0; i < snake.heroes.Count; i++)
            {
                var hero = snake.heroes[i];
                // Damage is a whole-number share of max health. Example: 1000 max and 15 percent
                // gives 150. It is credited to no player.
                var damage = context.repositoryFactory.heroService.GetHeroMaxHealth(hero) *
                             collisionConfig.snakeCollisionDamagePercentage / 100;
                context.repositoryFactory.heroService.DamageHero(context, hero, damage, GameConfigConstants.InvalidMappedPlayerId);
                context.actionEvents.Enqueue(new DamageHeroesEvent(hero.heroId, damage));
            }
        }

        var speed = context.repositoryFactory.snakeService.GetSnakeSpeed(snake, context.progress.tickNum);
        // The push-back is this tick's speed times bounceFactor. Example: speed 120 and factor 3
        // push the heroes back 360 units.
        context.repositoryFactory.snakeService.ReverseMoveHeroes(snake, speed * collisionConfig.bounceFactor);

        var reviveAction = new CollideDizzyActionTO();
        reviveAction.affectedSnakeId = snake.snakeId;
        CollideDizzyActionTO.DizzySnake(context, snake);

        // The dizzy state ends when the scheduled revive action runs, durationInTick ticks from
        // now.
        var completedTick = context.progress.tickNum + collisionConfig.durationInTick;
        context.repositoryFactory.battleModelHelper.ScheduleActionInProgress(context.progress, completedTick, reviveAction);
    }

    /// <summary>
    /// Among player snakes with no heroes and a positive killedTick, picks the one killed most
    /// recently. Ties keep the earliest in the list. Returns false with a new position when there
    /// is none.
    /// </summary>
    public bool GetPositionOfPlayerSnakeWithNoHeroes(BattleOngoingTO progress, out LongPosition position)
    {
        var maxKilledTick = 0;
        var index = -1;
        for (var i = 0; i < progress.snakes.Count; i++)
        {
            var s = progress.snakes[i];
            if (IsSnakePlayer(s, progress) && s.heroes.Count == 0 && s.killedTick > maxKilledTick)
            {
                maxKilledTick = s.killedTick;
                index = i;
            }
        }

        if (index > -1)
        {
            position = progress.snakes[index].snakePosition;
            return true;
        }

        position = new LongPosition();
        return false;
    }

    private bool ShouldKillSnake(SnakeTO snakeTO)
    {
        return snakeTO.heroes.Count <= 0 && !snakeTO.isMirror; // mirror dies only by scheduled events
    }

    /// <summary>
    /// Only acts on snakes with no heroes. Their spells are ended, including for mirrors.
    /// Non-mirror snakes update NPC and boss counters and are killed. killedTick is set only if it
    /// is not set yet, so it keeps the first tick the snake was found empty.
    /// </summary>
    public void TryKillingSnake(BattleProcessContext battleProcessContext, SnakeTO snakeTO)
    {
        if (snakeTO.heroes.Count <= 0)
        {
            spellService.EndKilledSnakeSpells(battleProcessContext, snakeTO);

            if (ShouldKillSnake(snakeTO))
            {
                if (snakeTO.isNpcSnake)
                {
                    battleProcessContext.progress.aliveNpcSnakes--;
                    battleProcessContext.progress.numOfKilledNPCSnakes++;
                }

                if (snakeTO.isBossSnake)
                {
                    battleProcessContext.progress.numOfKilledBosses++;
                }

                KillSnake(snakeTO, battleProcessContext);
            }

            if (snakeTO.killedTick <= 0)
            {
                snakeTO.killedTick = battleProcessContext.progress.tickNum;
            }
        }
    }
    
    /// <summary>
    /// False when there is no leader; otherwise the leader's shield state decides.
    /// </summary>
    public bool IsLeaderProtected(SnakeTO snake)
    {
        var head = snake.GetSnakeLeader();
        if (head == null)
        {
            return false;
        }

        return heroService.IsHeroShielded(head);
    }

    /// <summary>
    /// The minion is appended at the tail and starts at the last hero's position, or at zero for an
    /// empty snake. It is marked as a summon and gets the snake's owner.
    /// </summary>
    public HeroTO AddMinionToSnake(BattleProcessContext context, SnakeTO snake, string heroTemplateId, int level)
    {
        var hero = heroService.CreateNpcHero(heroTemplateId, level, context.progress.NextHeroId(), null);
        hero.position = snake.heroes.Count > 0 ? snake.heroes[snake.heroes.Count - 1].position : LongPosition.Zero();
        hero.mappedPlayerId = snake.mappedPlayerId;
        hero.isSummon = true;
        hero.heroLevel = level;
        AddHeroToSnake(snake, hero, context.tickConstants.mapTemplate, snake.heroes.Count);
        context.actionEvents.Enqueue(new NewHeroAddedEvent(hero, snake, 0));

        return hero;
    }

    /// <summary>
    /// Adds a deck hero to a live snake at its deck-order position. The trail is first extended to
    /// the tail. After the insert, UpdateHeroesPosition runs so the new hero is placed on the trail
    /// at once. When the hero becomes the new leader, the old leader's active shield moves to it
    /// with the same end tick.
    /// </summary>
    public void AddHeroToSnake(BattleOngoingTO progress, BattleTickConstants tickConstants,
        Queue<ActionEvent> actionEvents, SnakeTO snake, BattlePlayerInitHeroTO initHero)
    {
        AddTurningPointAtTheLastHero(snake);

        var newHero = heroService.CreateHero(initHero, progress.NextHeroId(), snake.mappedPlayerId);
        var player = tickConstants.battleInitSettings.GetPlayer(snake.mappedPlayerId);
        var heroPosition = battleInitSettingsHelper.GetHeroPosition(newHero.templateId, snake.heroes, player.initDeckHeros);

        // Read before the insert so it refers to the snake's leader as it was before the new hero
        // joined.
        var leader = snake.GetSnakeLeader();

        AddHeroToSnake(snake, newHero, tickConstants.mapTemplate, heroPosition, progress.tickNum);

        UpdateHeroesPosition(snake, progress.tickNum);

        actionEvents.Enqueue(new NewHeroAddedEvent(newHero, snake, 0));
        
        // transfer shield from former first hero to new first hero
        if (heroPosition == 0 && heroService.HasShield(leader, progress.tickNum))
        {
            heroService.SetHeroShield(newHero, leader.combinedStats.shieldEndTick);
            heroService.DisableHeroShield(leader);
            actionEvents.Enqueue(new TriggerHeroShieldEvent(leader.heroId, false));
            actionEvents.Enqueue(new TriggerHeroShieldEvent(newHero.heroId, true));
        }
    }

    /// <summary>
    /// Heals every hero by the same amount and returns the total actually healed. An event is
    /// queued only for heroes whose hp rose.
    /// </summary>
    public int HealSnake(SnakeTO snakeTO, int amountPerHero, Queue<ActionEvent> actionEvents)
    {
        var totalHealing = 0;
        for (var i = 0; i < snakeTO.heroes.Count; i++)
        {
            var hero = snakeTO.heroes[i];
            var healedAmount = heroService.HealHero(hero, amountPerHero);
            if (healedAmount > 0)
            {
                actionEvents.Enqueue(new HeroHealEvent(0, hero.heroId, healedAmount));
            }
            totalHealing += healedAmount;
        }

        return totalHealing;
    }
    
    /// <summary>
    /// Same as HealSnake, but each hero's heal is a percentage worked out by heroService.
    /// </summary>
    public int HealSnakeByPercentage(SnakeTO snakeTO, int percentage, Queue<ActionEvent> actionEvents)
    {
        var totalHealing = 0;
        for (var i = 0; i < snakeTO.heroes.Count; i++)
        {
            var hero = snakeTO.heroes[i];
            var healedAmount = heroService.HealHeroByPercentage(hero, percentage);
            if (healedAmount > 0)
            {
                actionEvents.Enqueue(new HeroHealEvent(0, hero.heroId, healedAmount));
            }
            totalHealing += healedAmount;
        }

        return totalHealing;
    }
}
