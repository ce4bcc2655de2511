/*
 * Builds the visible battle world from a BattleModel and preloads the assets the battle will use.
 * InitBattleWorldView is a coroutine: it first waits for the map prefab and a fixed set of VFX and
 * item prefabs to load asynchronously, forwarding each step to the caller. It then swaps the hero
 * prefab pool, preloads per-hero prefabs, projectiles and spell effects, and creates views for
 * spawn points, snakes, towers, bases, boxes, obstacles and tiles from the model's progress data.
 * Unused assets are released at the end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using common;
using common.unity;
using net.rpc;
using MovementEffects;
using protobuf;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.tiles;
using UnityEngine;

public class BattleWorldInitializer
{
    public readonly BattleViewService battleViewService;
    public readonly HeroViewService heroViewService;

    public readonly PrefabPool battlePrefabPool;
    public readonly ViewCreatingService viewCreatingService;
    public readonly BattleRepositoryFactory battleRepositoryFactory;
    public readonly VFXService vfxService;

    GlobalContext globalContext;

    public BattleWorldInitializer(GlobalContext globalContext, PrefabPool battlePrefabPool, BattleViewService battleViewService, ViewCreatingService viewCreatingService, BattleRepositoryFactory battleRepositoryFactory, VFXService vfxService)
    {
        this.globalContext = globalContext;
        this.battlePrefabPool = battlePrefabPool;
        this.battleViewService = battleViewService;
        heroViewService = battleViewService.heroViewService;
        this.viewCreatingService = viewCreatingService;
        this.battleRepositoryFactory = battleRepositoryFactory;
        this.vfxService = vfxService;
    }

    /// <summary>
    /// The order matters. The map and camera bounds exist before any units are placed. The hero
    /// prefab pool is cleared before this battle's hero prefabs are loaded.
    /// Resources.UnloadUnusedAssets runs last, so the assets the new views reference stay loaded
    /// while unreferenced ones can be freed.
    /// </summary>
    public IEnumerator InitBattleWorldView(BattleModel battleModel, BattleView battleView, GameObject battleWorld)
    {
        IEnumerator task = AddBackground(battleModel, battleView, battleWorld);
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        task = CacheFrequentUseBattleVFXs();
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        task = CacheFrequentUseItems();
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        globalContext.heroPrefabPool.Clear();
        globalContext.PrepareSpritesheetsForBattleOnly();

        globalContext.audioClipPool.GetAudioClip(battleModel.mapTemplate.audio, true);

        CacheHeroAndProjectilePrefabs(battleModel);
        WarmUpSingletons();

        AddSpawnPointsOverlay(battleModel, battleView);
        AddSnakes(battleModel, battleView, battleWorld);
        AddTowers(battleModel, battleView, battleModel.mapTemplate);
        AddPlayerBases(battleModel, battleView, battleModel.mapTemplate);
        AddSpawnedBoxes(battleModel, battleView);
        AddObstacles(battleModel, battleView);
        AddTiles(battleModel, battleView);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Loads three item view prefabs one after another, each finishing before the next starts.
    /// </summary>
    private IEnumerator CacheFrequentUseItems()
    {
        IEnumerator task = battlePrefabPool.LoadAsyncPrefab("World/Items/HealingPotionItemView");
        while (task.MoveNext())
        {
            yield return task.Current;
        }
        
        task = battlePrefabPool.LoadAsyncPrefab("World/Items/MisteryBoxItemView");
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        task = battlePrefabPool.LoadAsyncPrefab("World/Items/ShieldItemView");
        while (task.MoveNext())
        {
            yield return task.Current;
        }
    }
    
    /// <summary>
    /// Loads the commonly spawned effect prefabs from the VFX path in sequence, so they are already
    /// in the pool when the first pickup, heal or box effect plays.
    /// </summary>
    private IEnumerator CacheFrequentUseBattleVFXs()
    {
        IEnumerator prefabLoadTask = battlePrefabPool.LoadAsyncPrefab(VFXService.VFX_PATH + "HeroAddedEffect");
        while (prefabLoadTask.MoveNext())
        {
            yield return prefabLoadTask.Current;
        }
        
        prefabLoadTask = battlePrefabPool.LoadAsyncPrefab(VFXService.VFX_PATH + "DefaultCollectItemEffect");
        while (prefabLoadTask.MoveNext())
        {
            yield return prefabLoadTask.Current;
        }
        
        prefabLoadTask = battlePrefabPool.LoadAsyncPrefab(VFXService.VFX_PATH + "collect-crystals");
        while (prefabLoadTask.MoveNext())
        {
            yield return prefabLoadTask.Current;
        }

        prefabLoadTask = battlePrefabPool.LoadAsyncPrefab(VFXService.VFX_PATH + "collect-mysteryBox");
        while (prefabLoadTask.MoveNext())
        {
            yield return prefabLoadTask.Current;
        }

        prefabLoadTask = battlePrefabPool.LoadAsyncPrefab(VFXService.VFX_PATH + "collect-coins");
        while (prefabLoadTask.MoveNext())
        {
            yield return prefabLoadTask.Current;
        }

        prefabLoadTask = battlePrefabPool.LoadAsyncPrefab(VFXService.VFX_PATH + "BoxAppearedEffect");
        while (prefabLoadTask.MoveNext())
        {
            yield return prefabLoadTask.Current;
        }
        
        prefabLoadTask = battlePrefabPool.LoadAsyncPrefab(VFXService.VFX_PATH + "HeroHealEffect");
        while (prefabLoadTask.MoveNext())
        {
            yield return prefabLoadTask.Current;
        }
    }

    /// <summary>
    /// Walks every player's starting deck. Hero ids with no template are skipped entirely. For each
    /// known hero, it loads the hero prefab for the chosen skin, then the projectiles of the
    /// auto-attack spell and of the chosen spell.
    /// </summary>
    private void CacheHeroAndProjectilePrefabs(BattleModel battleModel)
    {
        var gameConfig = battleRepositoryFactory.battleConfigHandler.config;
        
        foreach (var playerInitTO in battleModel.battle.initSettings.players)
        {
            foreach (var heroInitTO in playerInitTO.initDeckHeros)
            {
                var heroTemplate = gameConfig.HeroById(heroInitTO.heroTemplateId);
                if (heroTemplate != null)
                {
                    viewCreatingService.LoadHeroPrefab(heroTemplate, heroInitTO.skinId);
                
                    var autoAttackSpellTemplate = gameConfig.GetSpellTemplate(heroTemplate.autoAttackSpellId);
                    CacheProjectile(gameConfig, heroTemplate, autoAttackSpellTemplate);
                
                    var spellTemplate = gameConfig.GetSpellTemplate(heroInitTO.spellTemplateId);
                    CacheProjectile(gameConfig, heroTemplate, spellTemplate);
                    // The chosen spell id may not resolve; CacheProjectile accepts null, and the
                    // spell VFX is cached only when the spell exists.
                    if (spellTemplate != null)
                    {
                        CacheSpellVFX(spellTemplate.spellVFX);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null or empty VFX names load nothing.
    /// </summary>
    private void CacheSpellVFX(string spellVFX)
    {
        if (!string.IsNullOrEmpty(spellVFX))
        {
            battlePrefabPool.LoadPrefab(PrefabPathHelper.GetBattleParticleEffectPath(spellVFX));
        }
    }

    /// <summary>
    /// Finds the projectile id in this order: the field of the two multi-projectile spell types,
    /// then a public field named "projectileId" found by reflection on any other spell type, which
    /// must hold a string. The hero's own projectile id is used only when no spell template is
    /// given at all. A spell with no projectile therefore caches nothing, even if the hero has one.
    /// The explosion prefab is loaded only when the resolved projectile names one.
    /// </summary>
    private void CacheProjectile(GameConfig gameConfig, HeroTemplate heroTemplate, SpellTemplate spellTemplate)
    {
        ProjectileTemplate projectileTemplate = null;
        if (spellTemplate != null)
        {
            string projectileId = null;
            if (spellTemplate is MultiProjectilesSpellTemplate)
            {
                projectileId = (spellTemplate as MultiProjectilesSpellTemplate).projectileTemplateId;
            }
            else if (spellTemplate is MeleeSwingProjectilesSpellTemplate)
            {
                projectileId = (spellTemplate as MeleeSwingProjectilesSpellTemplate).projectileTemplateId;
            }
            else
            {
                var fieldInfo = spellTemplate.GetType().GetField("projectileId");
                if (fieldInfo != null)
                {
                    projectileId = (string)fieldInfo.GetValue(spellTemplate);
                }
            }

            if (projectileId != null)
            {
                projectileTemplate = gameConfig.ProjectileById(projectileId);
            }
        }
        else if (heroTemplate.projectileTemplateId != null)
        {
            projectileTemplate = gameConfig.ProjectileById(heroTemplate.projectileTemplateId);
        }

        if (projectileTemplate != null)
        {
            battlePrefabPool.LoadPrefab(PrefabPathHelper.GetProjectilePrefabPath(projectileTemplate.prefabName));

            if (projectileTemplate.explosionPrefab != null)
            {
                battlePrefabPool.LoadPrefab(PrefabPathHelper.GetBattleParticleEffectPath(projectileTemplate.explosionPrefab));
            }
        }
    }

    /// <summary>
    /// Reads Timing.Instance and discards the value. Any lazy setup in its getter then happens
    /// during loading rather than at the first coroutine run.
    /// </summary>
    private void WarmUpSingletons()
    {
        var bg = Timing.Instance;
    }

    /// <summary>
    /// Every step of the load is yielded back. Only the step whose value is the loaded GameObject
    /// builds the map. That step instantiates the prefab under backgroundParent, reads compressed
    /// MapViewData from a Resources TextAsset named after the map id, and hands it to the map view
    /// service.
    /// </summary>
    IEnumerator AddBackground(BattleModel battleModel, BattleView battleView, GameObject battleWorld)
    {
        string mapPrefab = battleModel.mapTemplate.prefab;

        IEnumerator prefabLoadTask = battlePrefabPool.LoadAsyncPrefab("Maps/" + mapPrefab);
        while (prefabLoadTask.MoveNext())
        {
            if (prefabLoadTask.Current is GameObject)
            {
                var prefab = prefabLoadTask.Current as GameObject;
                var mapGameObject = GameObject.Instantiate(prefab);
                mapGameObject.transform.SetParent(battleView.backgroundParent);

                string mapId = battleModel.mapTemplate.id;
                TextAsset spriteTextAsset = Resources.Load<TextAsset>(mapId);
                var data = MessageReader.MergeFrom(new MapViewData(), Compression.Decompress(spriteTextAsset.bytes));

                var mapView = mapGameObject.GetComponentInChildren<MapView>();
                battleViewService.mapViewService.LoadBackgroundSpritesFromData(data, mapView, null);
                
                // Map sizes are stored in thousandths and truncated to whole units. A width of
                // 24500 becomes 24, and the bounds, centred at the origin, are 24 units wide.
                int mapWidth = (int)(battleModel.mapTemplate.width / 1000);
                int mapHeight = (int)(battleModel.mapTemplate.height / 1000);
                var cameraBounds = battleWorld.AddComponent<CameraBounds>();
                cameraBounds.bounds = new Bounds(Vector2.zero, new Vector2((mapWidth * 1000) / 1000, (mapHeight * 1000) / 1000));
                cameraBounds.boundCamera = Camera.main;
            }

            yield return prefabLoadTask.Current;
        }
    }

    /// <summary>
    /// Creates one marker per player spawn point in the map template.
    /// </summary>
    void AddSpawnPointsOverlay(BattleModel battleModel, BattleView battleView)
    {
        var spawnPointPrefab = battlePrefabPool.LoadPrefab("World/PlayerSpawnPointView");

        List<EditorPoint> spawnPointList = battleModel.mapTemplate.GetPlayerSpawnPoints();
        for (int ix = 0; ix < spawnPointList.Count; ix++)
        {
            var pb3 = spawnPointList[ix];
            PlayerSpawnEditorPointData data = pb3.data as PlayerSpawnEditorPointData;

            var obj = GameObject.Instantiate(spawnPointPrefab, pb3.position.GetVector3(), Quaternion.identity);
            // Assigning transform.parent keeps the world position, so the marker stays at the
            // spawn point and is then raised 0.15 in local y.
            obj.transform.parent = battleView.viewRoot;

            var pos = obj.transform.localPosition;
            pos.y += 0.15f;
            obj.transform.localPosition = pos;

            var viewPlayerRelation = viewCreatingService.GetHeroRelation(battleModel.battle.progress.teams, battleView, data.playerId);
            
            var spawnPointView = obj.GetComponent<PlayerSpawnPointView>();
            spawnPointView.Init(viewPlayerRelation);

            // Markers are keyed by player id.
            battleView.spawnPoints[data.playerId] = obj;
        }
    }

    /// <summary>
    /// The snake view is looked up or created once for each hero, so a snake with no heroes gets no
    /// view here.
    /// </summary>
    void AddSnakes(BattleModel battleModel, BattleView battleView, GameObject battleWorld)
    {
        foreach (var sn in battleModel.battle.progress.snakes)
        {
            foreach (var heroTO in sn.heroes)
            {
                var snakeView = battleView.GetOrCreateSnake3DView(sn.snakeId);
                heroViewService.CreateAndAddHero3DView(battleModel, snakeView, heroTO, battleView);
            }

            // Only the local player's snake sets up the camera. An existing FollowTarget on the
            // main camera is reused rather than added twice.
            if (sn.mappedPlayerId == battleModel.localMappedPlayerId)
            {
                var followTarget = Camera.main.gameObject.GetComponent<FollowTarget>();
                if (followTarget == null)
                {
                    followTarget = Camera.main.gameObject.AddComponent<FollowTarget>();
                }
                followTarget.InitDependencies(battleViewService, battleView, battleModel);
                followTarget.Init(Camera.main);
            }

            // Every snake's bounding box is reset to a new empty box, whether or not it is local.
            sn.bound = new BoundingBoxTO();
        }
    }

    void AddTowers(BattleModel battleModel, BattleView battleView, MapTemplate mapTemplate)
    {
        foreach (HeroTO heroTO in battleModel.battle.progress.towers)
        {
            var towerPlayer = battleModel.battle.initSettings.GetPlayer(heroTO.mappedPlayerId);

            battleViewService.AddTowerView(battleModel.battle.progress.teams, battleView, heroTO, towerPlayer);
        }
    }

    /// <summary>
    /// Bases are created with the same tower view call as towers, using the owning player from the
    /// init settings.
    /// </summary>
    void AddPlayerBases(BattleModel battleModel, BattleView battleView, MapTemplate mapTemplate)
    {
        foreach (HeroTO heroTO in battleModel.battle.progress.bases)
        {
            var towerPlayer = battleModel.battle.initSettings.GetPlayer(heroTO.mappedPlayerId);
            battleViewService.AddTowerView(battleModel.battle.progress.teams, battleView, heroTO, towerPlayer);
        }
    }

    private void AddSpawnedBoxes(BattleModel battleModel, BattleView battleView)
    {
        foreach (SpawnedBoxTO spawnedBoxTO in battleModel.battle.progress.spawnedBoxes)
        {
            battleViewService.AddBoxView(battleModel, battleView, spawnedBoxTO);
        }
    }

    private void AddObstacles(BattleModel battleModel, BattleView battleView)
    {
        foreach (ObstacleTO obstacleTO in battleModel.battle.progress.destructableObstacles)
        {
            battleViewService.CreateAndAddObstacleView(battleView, obstacleTO);
        }
    }

    /// <summary>
    /// Creates a view for each tile that is active in the current progress.
    /// </summary>
    private void AddTiles(BattleModel battleModel, BattleView battleView)
    {
        List<TileTO> activeTiles = battleModel.battle.progress.activeTiles;
        for (int i = 0; i < activeTiles.Count; i++)
        {
            TileTO tile = activeTiles[i];
            battleViewService.CreateTileView(tile, battleView, battleModel);
        }
    }
}
