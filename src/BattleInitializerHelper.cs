/*
 * Builds the spatial collision repositories for a battle, each covering the map rectangle centred
 * on the origin. The static CollisionRepository holds map obstacles and two-way teleporters from
 * the MapTemplate, while the NGCollisionRepository variants are filled from the BattleOngoingTO
 * progress: towers and bases, boxes and colliding items, and destructible obstacles not yet
 * destroyed. Each filled builder starts from one of the two empty builders. The two GetInitPlayer
 * overloads look up an init player by string id or by mapped id.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model;
using snake.model.items;

public class BattleInitializerHelper
{
    public CollisionRepository CreateEmptyCollisionRepository(MapTemplate mapTemplate, int defaultQuadtreeCapacity)
    {
        // Integer halving centres the map on the origin: width 1000 gives x = -500 and a span of
        // -500..500, while an odd width 1001 also gives x = -500 but spans -500..501.
        long x = -(mapTemplate.width / 2);
        long y = -(mapTemplate.height / 2);
        common.Rectangle rect = new common.Rectangle(x, y, mapTemplate.width, mapTemplate.height);
        // The static tree takes its split threshold and depth from the map template, plus
        // defaultQuadtreeCapacity.
        return new CollisionRepository(rect, mapTemplate.maxObjectsBeforeSplitting, mapTemplate.maxLevelsOfDepth, defaultQuadtreeCapacity);
    }

    public CollisionRepository CreateStaticCollisionRepository(MapTemplate mapTemplate, GameConfig gameConfig, BattleOngoingTO progress, int defaultQuadtreeCapacity)
    {
        CollisionRepository repository = CreateEmptyCollisionRepository(mapTemplate, defaultQuadtreeCapacity);
        foreach (EditorPoint osbstacle in mapTemplate.GetObstacles())
        {
            ObstacleCollidable newObstacle = new ObstacleCollidable(osbstacle, 0);
            repository.AddCollidableObject(newObstacle);
        }

        foreach (EditorPoint teleport in mapTemplate.GetTeleports())
        {
            if (teleport.data is TeleportEditorPointData teleportData)
            {
                // A teleport without bounds falls back to a 1000 by 1000 area. Points whose data
                // is not TeleportEditorPointData add nothing.
                LongPosition bounds = teleportData.bounds ?? new LongPosition(1000, 1000);
                TeleporterCollidable w1 = new TeleporterCollidable(teleport.name, teleport.position, teleportData.exitPosition, bounds.x, bounds.y);
                repository.AddCollidableObject(w1);
                // A mirrored collidable at the exit leads back to the entrance, so each teleport
                // works in both directions.
                TeleporterCollidable w2 = new TeleporterCollidable(teleport.name, teleportData.exitPosition, teleport.position, bounds.x, bounds.y);
                repository.AddCollidableObject(w2);
            }
        }

        return repository;
    }

    public NGCollisionRepository CreateEmptyDynamicCollisionRepository(MapTemplate mapTemplate, int defaultQuadtreeCapacity)
    {
        long x = -(mapTemplate.width / 2);
        long y = -(mapTemplate.height / 2);
        common.Rectangle rect = new common.Rectangle(x, y, mapTemplate.width, mapTemplate.height);
        // Unlike the static tree, defaultQuadtreeCapacity fills the capacity argument here, and
        // only the depth comes from the template.
        return new NGCollisionRepository(rect, defaultQuadtreeCapacity, mapTemplate.maxLevelsOfDepth);
    }

    public NGCollisionRepository CreateHeroesCollisionRepository(MapTemplate mapTemplate, BattleConfigHandler battleConfigHandler, BattleOngoingTO progress, int defaultQuadtreeCapacity)
    {
        NGCollisionRepository repository = CreateEmptyDynamicCollisionRepository(mapTemplate, defaultQuadtreeCapacity);
        foreach (HeroTO tower in progress.towers)
        {
            HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(tower.templateId);
            // Towers and bases both become TowerNGCollidable sized by their hero template's
            // boundingRadius.
            repository.AddCollidableObject(new TowerNGCollidable(tower.heroId, tower.position, heroTemplate.boundingRadius));
        }
        foreach (HeroTO baseHero in progress.bases)
        {
            HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(baseHero.templateId);
            repository.AddCollidableObject(new TowerNGCollidable(baseHero.heroId, baseHero.position, heroTemplate.boundingRadius));
        }
        return repository;
    }

    public NGCollisionRepository CreateNonMovableCollisionRepository(MapTemplate mapTemplate, BattleConfigHandler battleConfigHandler, BattleOngoingTO progress, int defaultQuadtreeCapacity)
    {
        NGCollisionRepository repository = CreateEmptyDynamicCollisionRepository(mapTemplate, defaultQuadtreeCapacity);
        foreach (SpawnedBoxTO spawnedBox in progress.spawnedBoxes)
        {
            // Every box gets the same fixed argument 500 rather than a template value.
            repository.AddCollidableObject(new BoxNGCollidable(spawnedBox, 500));
        }
        foreach (ItemTO item in progress.items.Values)
        {
            ItemTemplate itemTemplate = battleConfigHandler.config.GetItemTemplate(item.templateId);
            // Items whose template collision radius is zero or less are not added to this
            // repository.
            if (itemTemplate.collisionRadius > 0)
            {
                repository.AddCollidableObject(new ItemNGCollidable(item.id, item.templateId, item.position, itemTemplate.collisionRadius));
            }
        }
        return repository;
    }

    public NGCollisionRepository CreateAttackBlockingCollisionRepository(MapTemplate mapTemplate, BattleConfigHandler battleConfigHandler, BattleOngoingTO progress, int defaultQuadtreeCapacity)
    {
        NGCollisionRepository repository = CreateEmptyDynamicCollisionRepository(mapTemplate, defaultQuadtreeCapacity);
        foreach (ObstacleTO destructableObstacles in progress.destructableObstacles)
        {
            // Destroyed obstacles are left out of the repository.
            if (!destructableObstacles.isDestroyed)
            {
                repository.AddCollidableObject(new DestructibleObstacleNGCollidable(destructableObstacles.id, destructableObstacles.position, 500));
            }
        }

        return repository;
    }

    public BattlePlayerInitTO GetInitPlayer(string playerId, List<BattlePlayerInitTO> battlePlayers)
    {
        // Returns the first player whose string id matches, or null when none does.
        foreach (BattlePlayerInitTO battlePlayer in battlePlayers)
        {
            if (battlePlayer.id == playerId)
            {
                return battlePlayer;
            }
        }

        return null;
    }

    public BattlePlayerInitTO GetInitPlayer(int localPlayerId, List<BattlePlayerInitTO> battlePlayers)
    {
        // Same search as the string overload, keyed on mappedPlayerId instead.
        foreach (BattlePlayerInitTO battlePlayer in battlePlayers)
        {
            if (battlePlayer.mappedPlayerId == localPlayerId)
            {
                return battlePlayer;
            }
        }

        return null;
    }
}
