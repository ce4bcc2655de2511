/*
 * Bundles what one battle-processing pass needs: the battle progress, tick constants, three
 * collision repositories, the service factory, the outgoing action event queue, and id lookups for
 * heroes, snakes and obstacles. The constructor fills the lookup dictionaries from progress
 * through BattleModelHelper, so they match progress as it stood at construction. The Lookup
 * methods return null for unknown ids instead of throwing.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model;
using snake.model.items;

public class BattleProcessContext : CreateItemContext
{
    public readonly BattleOngoingTO progress;
    public readonly BattleTickConstants tickConstants;
    public readonly NGCollisionRepository heroesCollisionRepository;
    public readonly NGCollisionRepository nonMovableCollisionRepository;
    public readonly NGCollisionRepository attackBlockingCollisionRepository;
    public readonly BattleRepositoryFactory repositoryFactory;
    /// <summary>
    /// Supplied by the caller. Collision handlers and LightningHelper enqueue the events they
    /// produce here.
    /// </summary>
    public readonly Queue<ActionEvent> actionEvents; 
    public readonly Dictionary<int, HeroTO> heroLookup;
    public readonly Dictionary<int, SnakeTO> snakeLookup;
    public readonly Dictionary<int, ObstacleTO> obstacleLookup;

    public BattleProcessContext(
        BattleRepositoryFactory repositoryFactory, 
        NGCollisionRepository heroesCollisionRepository,
        NGCollisionRepository nonMovableCollisionRepository,
        NGCollisionRepository attackBlockingCollisionRepository,
        BattleTickConstants tickConstants, 
        BattleOngoingTO progress,
        Queue<ActionEvent> actionEvents,
        Dictionary<int, HeroTO> heroLookup,
        Dictionary<int, SnakeTO> snakeLookup,
        Dictionary<int, ObstacleTO> obstacleLookup)
    {
        this.repositoryFactory = repositoryFactory;
        this.heroesCollisionRepository = heroesCollisionRepository;
        this.nonMovableCollisionRepository = nonMovableCollisionRepository;
        this.attackBlockingCollisionRepository = attackBlockingCollisionRepository;
        this.tickConstants = tickConstants;
        this.progress = progress;
        this.actionEvents = actionEvents;
        this.heroLookup = heroLookup;
        this.snakeLookup = snakeLookup;
        this.obstacleLookup = obstacleLookup;

        // The caller's dictionaries are cleared and refilled here, so passing the same instances
        // to a new context replaces their earlier contents.
        repositoryFactory.battleModelHelper.RepopulateHeroLookup(this.heroLookup, this.snakeLookup, progress);
        repositoryFactory.battleModelHelper.RepopulateObstaclesLookup(this.obstacleLookup, progress);
    }

    public ObstacleTO LookupObstacleById(int obstacleId)
    {
        // Returns null when the id is absent, so callers must check before use, as LightningHelper
        // does with LookupSnakeById.
        if (obstacleLookup.ContainsKey(obstacleId))
            return obstacleLookup[obstacleId];
        return null;
    }
    
    public HeroTO LookupHeroById(int heroId)
    {
        if (heroLookup.ContainsKey(heroId))
            return heroLookup[heroId];
        return null;
    }

    public SnakeTO LookupSnakeById(int snakeId)
    {
        if (snakeLookup.ContainsKey(snakeId))
            return snakeLookup[snakeId];
        return null;
    }

    public BattleOngoingTO GetProgress()
    {
        return progress;
    }

    public BattleConfigHandler GetBattleConfigHandler()
    {
        return repositoryFactory.battleConfigHandler;
    }

    public ActionPoolRepository GetActionPoolRepository()
    {
        return repositoryFactory.actionPoolRepository;
    }
}
