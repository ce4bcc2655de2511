/*
 * Keeps a battle's Unity scene objects in step with the battle model and drives them every frame.
 * ResyncInLightweight rebuilds the per-id view dictionaries held on BattleView (snakes and their
 * heroes, boxes, projectiles, towers, items, tiles and obstacles). For each category it keeps
 * views whose id is still in the model, creates missing ones and destroys or deactivates the rest.
 * Tick pushes positions, cooldowns and health onto existing views, then drains the model's queued
 * action events so each event applies its own view effects. The other public methods act on single
 * views, which they find in the same BattleView dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using common.unity;
using snake.gameconfig;
using TMPro;
using snake.gameconfig.items;
using snake.gameconfig.spells;
using snake.gameconfig.wins;
using snake.model;
using snake.model.items;
using snake.model.spells;
using snake.model.tiles;
using UnityEngine;
using UnityEngine.UI;

public class BattleViewService
{
    /// <summary>
    /// Supplies the local player's sound setting, the battle model used when creating item views,
    /// and the action event service repository handed to each event in Tick.
    /// </summary>
    private BattleContext battleContext;

    public readonly BattleRepositoryFactory battleRepositoryFactory;
    public readonly PrefabPool prefabPool;
    public readonly VFXService vfxService;
    public readonly HeroViewService heroViewService;
    public readonly ViewCreatingService viewCreatingService;
    public readonly WeaponViewService weaponService;
    public readonly FlagsService flagsService;
    public readonly HeroViewRepository heroViewRepository;
    public readonly EnvBuildConfig buildConfig;
    public readonly MapViewService mapViewService;
    public readonly HeroService heroService;
    public readonly BattleModelHelper battleModelHelper;

    /// <summary>
    /// Most dependencies are read from members of heroViewService, weaponService and battleContext,
    /// so those members must already be set when this runs.
    /// </summary>
    public BattleViewService(BattleContext battleContext, EnvBuildConfig buildConfig, FlagsService flagsService, HeroViewService heroViewService, WeaponViewService weaponService, MapViewService mapViewService)
    {
        this.battleContext = battleContext;
        this.buildConfig = buildConfig;

        battleRepositoryFactory = heroViewService.heroViewRepository.battleRepositoryFactory;
        prefabPool = heroViewService.heroViewRepository.prefabPool;
        vfxService = weaponService.vfxService;
        this.heroViewService = heroViewService;
        viewCreatingService = heroViewService.viewCreatingService;
        this.weaponService = weaponService;
        this.flagsService = flagsService;
        heroViewRepository = heroViewService.heroViewRepository;
        this.mapViewService = mapViewService;
        // heroService and battleModelHelper come from battleContext's factory, while the
        // battleRepositoryFactory field comes from the hero view repository.
        heroService = battleContext.battleRepositoryFactory.heroService;
        battleModelHelper = battleContext.battleRepositoryFactory.battleModelHelper;
    }

    /// <summary>
    /// Snakes are reconciled first, so hero views exist before the later steps run. Boxes get a
    /// fresh dictionary assigned from the return value; every other category mutates battleView in
    /// place.
    /// </summary>
    public void ResyncInLightweight(BattleModel battleModel, BattleView battleView)
    {
        var tickNum = battleModel.battle.progress.tickNum;
        ResyncSnake3DView(battleModel, battleView, tickNum);
        battleView.box3DViews = ResyncSpawnedBoxes3DView(battleModel.battle.progress.teams, battleView, battleModel.battle.progress.spawnedBoxes, battleModel.battle.initSettings);
        ResyncProjectileView(battleModel, battleView);
        ResyncTowers(battleModel, battleView);
        ResyncItems(battleModel, battleView);
        ResyncTiles(battleModel, battleView);
        ResyncCastedSpells(battleModel);
        ResyncDestoyedObstacles(battleModel, battleView);
    }

    /// <summary>
    /// Each active spell rebuilds its own view. It may push events into actionEvents, and those are
    /// only played on the next Tick.
    /// </summary>
    private void ResyncCastedSpells(BattleModel battleModel)
    {
        foreach(var activeSpell in battleModel.battle.progress.activeSpells) {
            activeSpell.ResyncSpellView(battleRepositoryFactory, battleModel.actionEvents);
        }
    }

    /// <summary>
    /// Towers and bases share one dictionary keyed by heroId. A view found in the old dictionary is
    /// carried over unchanged; its health and cooldown are refreshed by TickTowers rather than
    /// here.
    /// </summary>
    private void ResyncTowers(BattleModel battleModel, BattleView battleView)
    {
        var oldTowerViews = battleView.towerViews;
        battleView.towerViews = new Dictionary<int, TowerView>();
        foreach (var armor in battleModel.battle.progress.towers)
        {
            if (!oldTowerViews.ContainsKey(armor.heroId))
            {
                var player = battleModel.battle.initSettings.GetPlayer(armor.mappedPlayerId);
                AddTowerView(battleModel.battle.progress.teams, battleView, armor, player);
            }
            else
            {
                battleView.towerViews[armor.heroId] = oldTowerViews[armor.heroId];
            }
        }
        foreach (var towerBase in battleModel.battle.progress.bases)
        {
            if (!oldTowerViews.ContainsKey(towerBase.heroId))
            {
                var player = battleModel.battle.initSettings.GetPlayer(towerBase.mappedPlayerId);
                AddTowerView(battleModel.battle.progress.teams, battleView, towerBase, player);
            }
            else
            {
                battleView.towerViews[towerBase.heroId] = oldTowerViews[towerBase.heroId];
            }
        }
        // Any old view whose id was not carried into the new dictionary belongs to a tower or base
        // gone from the model, so its GameObject is destroyed.
        foreach (var oldTowerView in oldTowerViews)
        {
            if (!battleView.towerViews.ContainsKey(oldTowerView.Key))
                UnityEngine.Object.Destroy(oldTowerView.Value.gameObject);
        }
    }

    /// <summary>
    /// Builds a new snake dictionary, asking ResyncHeroes3D for each model snake's new view. Hero
    /// views left in an old snake view afterwards were not taken over, so they are handed to the
    /// hero view repository for removal.
    /// </summary>
    private void ResyncSnake3DView(BattleModel battleModel, BattleView battleView, int tickNum)
    {
        var oldSnake3DViews = battleView.snake3DViews;
        battleView.snake3DViews = new Dictionary<int, Snake3DView>();
       
        foreach (SnakeTO snake in battleModel.battle.progress.snakes) {
            if(oldSnake3DViews.ContainsKey(snake.snakeId)) {
                Snake3DView oldSnake3DView = oldSnake3DViews[snake.snakeId];
                battleView.snake3DViews[snake.snakeId] = ResyncHeroes3D(battleModel, oldSnake3DView, snake, tickNum, battleView);
                // Example: the old snake holds heroes 1, 2 and 3, and the model keeps 1 and 3
                // alive. ResyncHeroes3D moves 1 and 3 into the new view and deletes them from the
                // old map, so only hero 2 is removed here.
                foreach(var heroView in oldSnake3DView.hero3DView.Values)  {
                    this.heroViewRepository.RemoveHeroView(heroView);
                }
                oldSnake3DView.hero3DView.Clear();
                // Dropping the id here leaves only snakes that vanished from the model for the
                // cleanup loop below.
                oldSnake3DViews.Remove(snake.snakeId);
            }
            else {
                Snake3DView oldSnake3DView = new Snake3DView();
                battleView.snake3DViews[snake.snakeId] = ResyncHeroes3D(battleModel, oldSnake3DView, snake, tickNum, battleView);
            }
          
        }

        // These snakes no longer exist in the model, so every hero view they still hold is
        // removed.
        foreach(var oldSnake3DView in oldSnake3DViews) {
            var oldHeroViewToBeScrapped = oldSnake3DView.Value;
            foreach(var oldHeroView in oldHeroViewToBeScrapped.hero3DView.Values)  {
                this.heroViewRepository.RemoveHeroView(oldHeroView);
            }
            oldHeroViewToBeScrapped.hero3DView.Clear();
        }
    }

    private Snake3DView ResyncHeroes3D(BattleModel battleModel,  Snake3DView oldSnake3DView, SnakeTO snakeTO, int tickNum, BattleView battleView)
    {
        Snake3DView newSnake3DView = new Snake3DView();

        foreach (var hero in snakeTO.heroes)
        {
            // A dead hero stays visible until its death tick is reached. For example, hp 0 with
            // deathTick 105 is still drawn at tick 100 but skipped at tick 105. A skipped hero
            // keeps its view in the old map, so the caller removes it.
            if (hero.hp <= 0 && hero.deathTick <= tickNum)
                continue;
            if (oldSnake3DView.hero3DView.ContainsKey(hero.heroId) && oldSnake3DView.hero3DView[hero.heroId] != null)
            {
                var oldHeroView = oldSnake3DView.hero3DView[hero.heroId];
                // Reused views are parented back under the battle root.
                oldHeroView.transform.SetParent(battleView.viewRoot);

                oldHeroView.UpdateHealth(hero.hp, battleRepositoryFactory.heroService.GetHeroMaxHealth(hero));
                DeleteSpellViewFromHeroView(battleView, hero.heroId, hero.spellTemplateId);
                // Dizziness shows only when the snake is dizzy and the hero is visible to this
                // viewer; an invisible hero shows it only on the local player's own view.
                if (snakeTO.isDizzy && (!hero.IsInvisible() || oldHeroView.IsLocalPlayerView()))
                    oldHeroView.ShowHeroDizzy();
                else                                                               
                    oldHeroView.StopHeroDizzy();
                // The view leaves the old map only if the hero view service accepted it. Otherwise
                // it stays there and the caller removes it through the repository.
                if (heroViewService.AddHero3DViewToSnake(newSnake3DView, oldHeroView))
                    oldSnake3DView.hero3DView.Remove(hero.heroId);
            }
            else
            {
                heroViewService.CreateAndAddHero3DView(battleModel, newSnake3DView, hero, battleView);
            }

            // The view is read back from the new snake view because either branch may have failed
            // to add one.
            Hero3DView hero3DView = null;
            newSnake3DView.hero3DView.TryGetValue(hero.heroId, out hero3DView);
            // Equals(null) catches Unity objects that were destroyed while the C# reference is
            // still non-null.
            if (hero3DView != null && !hero3DView.Equals(null))
            {
                ResyncSpellCastAreaView(battleModel, hero, battleView);

                // The shield follows the same visibility rule as dizziness and is checked against
                // the current tick.
                if (hero.HasShield(battleModel.battle.progress.tickNum) && (!hero.IsInvisible() || hero3DView.IsLocalPlayerView()))
                {
                    hero3DView.ShowShield();
                }
                else
                {
                    hero3DView.HideShield();
                }
            }
        }

        return newSnake3DView;
    }

    /// <summary>
    /// Scans every active spell for ones this hero cast whose template has a positive area. For
    /// example, a 3 by 2 area shows the cast area with the first area colour; a width of 0 shows
    /// nothing.
    /// </summary>
    private void ResyncSpellCastAreaView(BattleModel battleModel, HeroTO heroTO, BattleView battleView)
    {
        var spellsToCheck = battleModel.battle.progress.activeSpells;
        for (var spellIndex = 0; spellIndex < spellsToCheck.Count; spellIndex++)
        {
            var spell = spellsToCheck[spellIndex];
            if (spell.spellCasterHeroId == heroTO.heroId)
            {
                var spellTemplate = battleRepositoryFactory.battleConfigHandler.config.GetSpellTemplate(spell.templateId);
                if (spellTemplate != null && spellTemplate.affectAreaHeight > 0 && spellTemplate.affectAreaWidth > 0)
                {
                    ShowSpellCastAreaView(battleView, heroTO.belongsTOSnakeId, heroTO.heroId, 0);
                }
            }
        }
    }

    /// <summary>
    /// Surviving views are moved out of the old dictionary into the new one, so whatever remains in
    /// the old one afterwards is stale. The caller assigns the returned dictionary to battleView.
    /// </summary>
    private Dictionary<int, Box3DView> ResyncSpawnedBoxes3DView(Dictionary<int, PlayerTeamTO> teams, BattleView battleView, List<SpawnedBoxTO> boxes, BattleInitTO initSettings)
    {
        var newBoxes = new Dictionary<int, Box3DView>();

        Box3DView boxView;
        foreach (var box in boxes)
        {
            if (battleView.box3DViews.ContainsKey(box.id))
            {
                newBoxes[box.id] = battleView.box3DViews[box.id];
                battleView.box3DViews.Remove(box.id);
            }
            else
            {
                // CreateBox3DView returns null when boxes are configured as hidden, and then the
                // box simply gets no entry.
                boxView = CreateBox3DView(teams, battleView, box, battleView.viewRoot);
                if (boxView != null)
                    newBoxes[box.id] = boxView;
            }
        }

        // Only stale views remain here, since every surviving view was removed above.
        foreach (var boxView3d in battleView.box3DViews)
        {
            UnityEngine.Object.Destroy(boxView3d.Value.gameObject);
        }

        return newBoxes;
    }

    /// <summary>
    /// Ids seen in the model are gathered in their own set. A projectile whose view was not created
    /// is therefore still treated as existing, and no stale view is matched against it.
    /// </summary>
    private void ResyncProjectileView(BattleModel battleModel, BattleView battleView)
    {
        var existingProjectileIds = new HashSet<int>();
        foreach (var projectile in battleModel.battle.progress.projectiles)
        {
            if (!battleView.projectileViews.ContainsKey(projectile.projectileId))
            {
                CreateProjectileView(battleView, projectile, false);
            }
            existingProjectileIds.Add(projectile.projectileId);
        }

        var projectileIdsToDestroy = new HashSet<int>();
        // Stale projectile views are only deactivated, not destroyed. Their ids are collected
        // first because removing keys while enumerating Keys would throw
        // InvalidOperationException.
        foreach (var projectileId in battleView.projectileViews.Keys)
        {
            if (!existingProjectileIds.Contains(projectileId))
            {
                var projectileView = battleView.projectileViews[projectileId];
                if (projectileView != null && !projectileView.Equals(null))
                {
                    projectileView.gameObject.SetActive(false);
                }
                projectileIdsToDestroy.Add(projectileId);
            }
        }

        foreach (var projectileId in projectileIdsToDestroy)
        {
            battleView.projectileViews.Remove(projectileId);
        }
    }

    /// <summary>
    /// Reconciles item views with the model's item map. Existing views are re-initialised with the
    /// spectated player so their appearance follows whoever is being watched.
    /// </summary>
    private void ResyncItems(BattleModel battleModel, BattleView battleView)
    {
        var existingItemIds = new HashSet<int>();
        foreach (var item in battleModel.battle.progress.items.Values)
        {
            //remove invisible items for local player, happens when ebony ring is activated
            if (battleView.itemsViews.ContainsKey(item.id) && item.isInvisible)
            {
                ItemView itemView = battleView.itemsViews[item.id];
                if (itemView != null && !itemView.Equals(null))
                {
                    UnityEngine.Object.Destroy(itemView.gameObject); // delete unused gameObjects
                }
                // An item removed in this branch is not added to existingItemIds, but its view
                // entry is already gone, so the cleanup pass below does not meet it again.
                battleView.itemsViews.Remove(item.id);
            }
            else
            {
                if (!battleView.itemsViews.ContainsKey(item.id))
                {
                    CreateItemView(item, battleView);
                }
                else
                {
                    //reinit for when the local player switches spectator
                    var itemView = battleView.itemsViews[item.id];
                    var itemTemplate = battleRepositoryFactory.battleConfigHandler.config.GetItemTemplate(item.templateId);

                    itemView.Init(viewCreatingService, battleModel, item, itemTemplate, battleView.spectatingMappedPlayerId);
                }
                existingItemIds.Add(item.id);
            }
        }

        // Items missing from the model have their GameObjects destroyed. Their ids are dropped
        // afterwards so the dictionary is not changed during enumeration.
        var itemIdsToDestroy = new HashSet<int>();
        foreach (var itemId in battleView.itemsViews.Keys)
        {
            if (!existingItemIds.Contains(itemId))
            {
                ItemView itemView = battleView.itemsViews[itemId];
                if (itemView != null && !itemView.Equals(null))
                {
                    UnityEngine.Object.Destroy(itemView.gameObject); // delete unused gameObjects
                }
                itemIdsToDestroy.Add(itemId);
            }
        }

        foreach (var itemId in itemIdsToDestroy)
        {
            battleView.itemsViews.Remove(itemId);
        }
    }

    /// <summary>
    /// Tiles still in the model are re-initialised with the current tile data on every resync.
    /// Views for tiles that left the model are destroyed and removed from the dictionary.
    /// </summary>
    private void ResyncTiles(BattleModel battleModel, BattleView battleView)
    {
        var existingTiles = new HashSet<int>();
        for (var i = 0; i < battleModel.battle.progress.activeTiles.Count; i++)
        {
            var tile = battleModel.battle.progress.activeTiles[i];
            if (!battleView.tileViews.ContainsKey(tile.id))
            {
                CreateTileView(tile, battleView, battleModel);
            }
            else
            {
                TileView tileView = battleView.tileViews[tile.id];
                tileView.Init(battleView, tile);
            }
            existingTiles.Add(tile.id);
        }

        var tilesIdsToDestroy = new HashSet<int>();
        foreach (var tileId in battleView.tileViews.Keys)
        {
            if (!existingTiles.Contains(tileId))
            {
                TileView tileView = battleView.tileViews[tileId];
                if (tileView != null && !tileView.Equals(null))
                {
                    UnityEngine.Object.Destroy(tileView.gameObject); // delete unused gameObjects
                }
                tilesIdsToDestroy.Add(tileId);
            }
        }

        foreach (var tileId in tilesIdsToDestroy)
        {
            battleView.tileViews.Remove(tileId);
        }
    }

    /// <summary>
    /// Every model obstacle is made sure to have a view, and its destroyed flag then decides
    /// whether the view is hidden or shown whole. Views for obstacles no longer in the model are
    /// deactivated and dropped, not destroyed.
    /// </summary>
    private void ResyncDestoyedObstacles(BattleModel battleModel, BattleView battleView)
    {
        var existingObstacleIds = new HashSet<int>();
        foreach (ObstacleTO b in battleModel.battle.progress.destructableObstacles)
        {
            // Create obstacles
            if (!battleView.obstacleViews.ContainsKey(b.id))
            {
                CreateAndAddObstacleView(battleView, b);
            }
            existingObstacleIds.Add(b.id);

            //Destroy obstacles
            if (b.isDestroyed)
            {
                HideObstacleView(battleView, b.id);
            }
            else
            {
                ShowObstacleView(battleView, b.id);
            }
        }

        var obstacleIdsToDestroy = new HashSet<int>();
        foreach (var obstacleId in battleView.obstacleViews.Keys)
        {
            if (!existingObstacleIds.Contains(obstacleId))
            {
                // Remove obstacle views - e.g. resume broken tree
                ObstacleView obstacleView = battleView.obstacleViews[obstacleId];
                if (obstacleView != null && !obstacleView.Equals(null))
                {
                    obstacleView.gameObject.SetActive(false);
                }
                obstacleIdsToDestroy.Add(obstacleId);
            }
        }

        foreach (var obstacleId in obstacleIdsToDestroy)
        {
            battleView.obstacleViews.Remove(obstacleId);
        }
    }

    /// <summary>
    /// Init runs on both the reuse and the create path, so a reused view also picks up the current
    /// obstacle data.
    /// </summary>
    public void CreateAndAddObstacleView(BattleView battleView, ObstacleTO obstacle)
    {
        ObstacleView obstacleView = null;
        if (battleView.obstacleViews.ContainsKey(obstacle.id))
        {
            obstacleView = battleView.obstacleViews[obstacle.id];
            obstacleView.gameObject.SetActive(true); //if they resume the battle, we will need to show this object as it was invisible beforehand
        }
        else
        {
            obstacleView = viewCreatingService.CreateObstacleView(obstacle, battleView.viewRoot);
            // Creation may yield no view; nothing is registered in that case.
            if (obstacleView == null) return;
            battleView.obstacleViews.Add(obstacle.id, obstacleView);
        }
        obstacleView.Init(obstacle);
    }

    /// <summary>
    /// Destroys the GameObject outright, unlike resync, which only deactivates views of obstacles
    /// that left the model. Unknown ids are ignored.
    /// </summary>
    public void RemoveObstacleView(BattleView battleView, ObstacleTO obstacle)
    {
        ObstacleView obstacleView = null;
        if (battleView.obstacleViews.ContainsKey(obstacle.id))
        {
            obstacleView = battleView.obstacleViews[obstacle.id];
            battleView.obstacleViews.Remove(obstacle.id);

            UnityEngine.Object.Destroy(obstacleView.gameObject); // delete unused gameObjects
        }
    }

    /// <summary>
    /// Shake, hide and show do nothing for an id without a view.
    /// </summary>
    public void ShakeObstacleView(BattleView battleView, int obstacleId)
    {
        ObstacleView obstacleView = null;
        if (battleView.obstacleViews.ContainsKey(obstacleId))
        {
            obstacleView = battleView.obstacleViews[obstacleId];
            obstacleView.ShakeObstacle();
        }
    }

    public void HideObstacleView(BattleView battleView, int obstacleId)
    {
        ObstacleView obstacleView = null;
        if (battleView.obstacleViews.ContainsKey(obstacleId))
        {
            obstacleView = battleView.obstacleViews[obstacleId];
            obstacleView.HideObstacle();
        }
    }

    public void ShowObstacleView(BattleView battleView, int obstacleId)
    {
        ObstacleView obstacleView = null;
        if (battleView.obstacleViews.ContainsKey(obstacleId))
        {
            obstacleView = battleView.obstacleViews[obstacleId];
            obstacleView.ShowCompleteObstacle();
        }
    }

    /// <summary>
    /// Matches on each view's own heroId by scanning the values instead of using the dictionary
    /// key.
    /// </summary>
    public TowerView GetTowerViewById(BattleView battleView, int heroId)
    {
        foreach (var towerView in battleView.towerViews.Values)
        {
            if (towerView.heroId == heroId)
                return towerView;
        }
        return null;
    }

    public void RemoveTowerView(BattleView battleView, int towerId)
    {
        if (battleView.towerViews.ContainsKey(towerId))
        {
            UnityEngine.Object.Destroy(battleView.towerViews[towerId].gameObject);
            battleView.towerViews.Remove(towerId);
        }
    }

    /// <summary>
    /// Returns the first snake's entry for the id. The stored value itself may be null or a
    /// destroyed object, which is why callers recheck it.
    /// </summary>
    public Hero3DView GetHero3DViewById(BattleView battleView, int heroId)
    {
        foreach (var snakeView in battleView.snake3DViews.Values)
        {
            if (snakeView.hero3DView.ContainsKey(heroId))
            {
                return snakeView.hero3DView[heroId];
            }
        }

        return null;
    }

    /// <summary>
    /// Does nothing if the id already has a view or if box views are configured as hidden.
    /// </summary>
    public void AddBoxView(BattleModel battleModel, BattleView battleView, SpawnedBoxTO box)
    {
        if (!battleView.box3DViews.ContainsKey(box.id))
        {
            Box3DView boxView = CreateBox3DView(battleModel.battle.progress.teams, battleView, box, battleView.viewRoot);
            if (boxView != null)
                battleView.box3DViews[box.id] = boxView;
        }
    }

    /// <summary>
    /// Returns null without instantiating anything when enemy mystery boxes are configured
    /// invisible; this check does not look at who owns the box. Otherwise it builds the view from
    /// the pooled prefab, places it at the box position and sorts it by its y coordinate.
    /// </summary>
    public Box3DView CreateBox3DView(Dictionary<int, PlayerTeamTO> teams, BattleView battleView, SpawnedBoxTO box, Transform parent)
    {
        if (!this.battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.isEnemyMysteryBoxVisible) //pra evitar desync
            return null;

        GameObject boxViewGameObject = prefabPool.LoadPrefab("World/Box3DView");
        GameObject boxPrefab = UnityEngine.Object.Instantiate(boxViewGameObject);
        boxPrefab.name = string.Format("box[{0}]", box.id);
        boxPrefab.transform.SetParent(parent);

        var boxView = boxPrefab.GetComponent<Box3DView>();
        boxView.box = box;
        boxView.transform.position = box.position.GetVector();
        boxView.Sort(viewCreatingService.GetSortIndex(box.position.y));

        // spawnedHero must be non-null. The hero figure inside the box is drawn only when it has a
        // template id, and its outline colour comes from the owner's team relation to the viewer.
        if (!string.IsNullOrEmpty(box.spawnedHero.heroTemplateId))
        {
            var heroStrokeColor = viewCreatingService.GetOutlineHeroColor(teams, battleView, box.mappedPlayerId);
            viewCreatingService.CreateHeroForBox3DView(boxView, box.spawnedHero.heroTemplateId, heroStrokeColor, box.spawnedHero.skinId);
        }

        return boxView;
    }

    /// <summary>
    /// A null box or an unknown id is ignored.
    /// </summary>
    public void RemoveSpawnedBoxView(BattleView battleView, SpawnedBoxTO box)
    {
        if (box != null && battleView.box3DViews.ContainsKey(box.id))
        {
            UnityEngine.Object.Destroy(battleView.box3DViews[box.id].gameObject);
            battleView.box3DViews.Remove(box.id);
        }
    }

    /// <summary>
    /// The colour falls back to magenta when the owner has no entry in playerColors. An existing
    /// view under the same heroId is replaced in the dictionary.
    /// </summary>
    public void AddTowerView(Dictionary<int, PlayerTeamTO> teams, BattleView battleView, HeroTO tower, BattlePlayerInitTO player)
    {
        var playerColor = GetPlayerColor(battleView, tower.mappedPlayerId);
        var towerView = viewCreatingService.CreateTowerView(teams, battleView, tower, playerColor, battleView.viewRoot);
        battleView.towerViews[tower.heroId] = towerView;
    }

    /// <summary>
    /// The weapon view service does the actual spawning from the projectile's template, position
    /// and direction.
    /// </summary>
    public void CreateProjectileView(BattleView battleView, ProjectileTO projectile, bool forceSquareScaling)
    {
        ProjectileTemplate projectileTemplate = battleRepositoryFactory.battleConfigHandler.config.ProjectileById(projectile.templateId);
        weaponService.ShootProjectile(battleView, projectile.projectileId, projectile.position, projectile.direction, projectileTemplate, forceSquareScaling);
    }

    /// <summary>
    /// Plays the projectile's clip at volume 0.6 on the leader hero of the snake owning the
    /// projectile. It stays silent when sound effects are off, or when the snake, leader, clip name
    /// or leader view is missing.
    /// </summary>
    public void PlayProjectileSound(BattleView battleView, BattleModel battleModel, ProjectileTO projectile)
    {
        if (!battleContext.globalContext.GetLocalPlayer().player.additionalInfo.settings.soundEffectsOn)
            return;

        ProjectileTemplate projectileTemplate = battleRepositoryFactory.battleConfigHandler.config.ProjectileById(projectile.templateId);
        SnakeTO snake = battleModel.LookupSnakeForViewById(projectile.mappedPlayerId);
        if (snake != null)
        {
            HeroTO leader = snake.GetSnakeLeader();
            if (leader != null)
            {
                if (!String.IsNullOrEmpty(projectileTemplate.audioClipName))
                {
                    Hero3DView hero3DView = this.GetHero3DViewById(battleView, leader.heroId);
                    if (hero3DView != null)
                    {
                        hero3DView.PlaySound(projectileTemplate.audioClipName, 0.6F);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike PlayProjectileSound, this path does not check for an empty clip name.
    /// </summary>
    public void PlayProjectileSoundForHero(Hero3DView attackingHeroView, ProjectileTemplate projectileTemplate)
    {
        if (!battleContext.globalContext.GetLocalPlayer().player.additionalInfo.settings.soundEffectsOn)
            return;

        if (attackingHeroView != null)
        {
            attackingHeroView.PlaySound(projectileTemplate.audioClipName, 0.6F);
        }
    }

    /// <summary>
    /// Views are updated in this order: heroes, bases, towers, projectiles. Only then is the event
    /// queue drained, so event effects run against views that already show this frame's positions.
    /// </summary>
    public void Tick(BattleModel battleModel, BattleView battleView, BattleSession battleSession)
    {
        foreach (var snake3DView in battleView.snake3DViews)
        {
            Tick3DHeroes(battleModel, snake3DView.Value.hero3DView.Values, snake3DView.Key);
        }

        TickTowers(battleModel.battle.progress.bases, battleModel, battleView.towerViews);
        TickTowers(battleModel.battle.progress.towers, battleModel, battleView.towerViews);

        foreach (var projectile in battleView.projectileViews)
        {
            TickProjectiles(battleModel, battleView, projectile.Value, projectile.Key);
        }

        // Each event gets its dependencies just before DoView. Because the loop runs until the
        // queue is empty, events enqueued during a DoView are also handled in this same Tick.
        while (battleModel.actionEvents.Count > 0)
        {
            var ev = battleModel.actionEvents.Dequeue();
            ev.InitDependencies(battleModel, battleView, battleSession, battleContext.actionEventServiceRepository);
            ev.DoView();
        }
        battleModel.actionEvents.Clear();
    }

    /// <summary>
    /// Copies one snake's model state onto its hero views. Views that are null, destroyed or not
    /// controlled by the model are skipped. The head is always heroes[0] of the model snake.
    /// </summary>
    public void Tick3DHeroes(BattleModel battleModel, ICollection<Hero3DView> hero3DViews, int snakeId)
    {
        SnakeTO snake = battleModel.LookupSnakeForViewById(snakeId);
        if (snake == null)
        {
            return;
        }
        foreach (var heroView in hero3DViews)
        {
            if (heroView == null || heroView.Equals(null) || !heroView.IsControlledByModel) continue;
            HeroTO hero = battleModel.LookupHeroForViewById(heroView.heroId);

            if (hero != null && snake.heroes.Count > 0)
            {
                bool isHead = (snake.heroes[0].heroId == heroView.heroId);
                heroView.UpdateLocalHead(isHead);
                heroView.UpdatePosition(hero.moveMode, hero.position);
                heroView.UpdateRotation(hero.direction);
                heroView.UpdateHeroStatus(hero, battleModel);
                heroView.SetSpeedMultiplier(snake.speedBoostReadonlyCache);
                heroView.UpdateName(battleModel, isHead, hero.mappedPlayerId, hero.IsInvisible());
                heroView.UpdateAttackCoolDown(battleModel.GetCurrentTickNum(), hero.actionAvailabeTick, heroService.GetHeroAttackCooldownTicks(hero));
                heroView.ShowDamageIfAny();
                heroView.ShowHealIfAny();

                // This only ever turns moving on. A hero view is never set idle here, even when
                // the snake is stopped with zero speed.
                if (!snake.isStopped || snake.speed > 0)
                {
                    heroView.SetMoving(true);
                }

                // An exact type comparison, so a subclass of CollectLoot would not show loot
                // counts. For example, lootCollected 5 shows 5 above the head, and every other
                // hero hides the counter.
                if (battleModel.mapLevelTemplate.winCondition.GetType() == typeof(CollectLoot))
                {
                    if (snake.lootCollected > 0 && isHead)
                    {
                        heroView.ShowLootAmount(snake.lootCollected);
                    }
                    else
                    {
                        heroView.HideLootAmount();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Towers without a view are skipped. Cooldown and health are recomputed from the hero service
    /// on every call.
    /// </summary>
    public void TickTowers(List<HeroTO> towers, BattleModel battleModel, Dictionary<int, TowerView> towerViews)
    {
        foreach (var towerTO in towers)
        {
            TowerView towerView;
            if (towerViews.TryGetValue(towerTO.heroId, out towerView))
            {
                towerView.UpdateAttackCoolDown(battleModel.GetCurrentTickNum(), towerTO.actionAvailabeTick, heroService.GetHeroAttackCooldownTicks(towerTO));
                towerView.UpdateHealth(towerTO.hp, heroService.GetHeroMaxHealth(towerTO));
            }
        }
    }

    /// <summary>
    /// The tint is recomputed every frame because the spectated player can change mid-battle.
    /// </summary>
    public void TickProjectiles(BattleModel battleModel, BattleView battleView, ProjectileView projectileView, int projectileId)
    {
        ProjectileTO projectile = battleModel.GetProjectileById(projectileId);
        if (projectile != null && projectileView != null)
        {
            projectileView.UpdatePosition(projectile.position.GetVector());
            var viewPlayerRelation = viewCreatingService.GetViewPlayerRelation(battleModel.battle.progress.teams, projectile.mappedPlayerId, battleView.spectatingMappedPlayerId);
            projectileView.UpdateProjectileTint(viewPlayerRelation);
        }
    }

    /// <summary>
    /// The poison effect and the removal VFX run as the removal callback, so when they happen is
    /// decided by the hero view repository.
    /// </summary>
    public void KillHero(BattleModel battleModel, BattleView battleView, int killHeroId, int fromSnakeId)
    {
        RemoveHero3DViewFromSnakeView(battleView, killHeroId, fromSnakeId, (hero3DView) =>
        {
            hero3DView.HidePoisonEffect();
            vfxService.SpawnHeroRemovedEffect(hero3DView.transform.position, battleView);
        });
    }

    public void StealHero(BattleModel battleModel, BattleView battleView, int stealHeroId, int fromSnakeId)
    {
        RemoveHero3DViewFromSnakeView(battleView, stealHeroId, fromSnakeId, (hero3DView) =>
        {
            vfxService.SpawnMindControlEffect(hero3DView.transform.position, battleView);
        });
    }

    /// <summary>
    /// The view is handed to the repository with the callback and then dropped from the snake's
    /// dictionary. An unknown snake or hero id does nothing.
    /// </summary>
    private void RemoveHero3DViewFromSnakeView(BattleView battleView, int stealHeroId, int fromSnakeId, Action<Hero3DView> onRemove)
    {
        battleView.snake3DViews.TryGetValue(fromSnakeId, out var fromSnake3DView);
        if (fromSnake3DView != null && !fromSnake3DView.Equals(null) && fromSnake3DView.hero3DView.ContainsKey(stealHeroId))
        {
            Hero3DView hero3DView = fromSnake3DView.hero3DView[stealHeroId];
            heroViewRepository.RemoveHeroView(hero3DView, onRemove);
            fromSnake3DView.hero3DView.Remove(stealHeroId);
        }
    }

    public void FreezeHero(BattleView battleView, int heroId, int frozenDurationMs)
    {
        Hero3DView heroView = GetHero3DViewById(battleView, heroId);
        FreezeHero(battleView, heroView, frozenDurationMs);
    }

    /// <summary>
    /// Tints the view and stops its movement; the duration is not used here, and the view stays
    /// frozen until UnfreezeHero is called.
    /// </summary>
    public void FreezeHero(BattleView battleView, Hero3DView heroView, int frozenDurationMs)
    {
        if (heroView != null)
        {
            heroView.FreezeTint();
            heroView.SetMoving(false);
        }
    }

    /// <summary>
    /// Movement resumes only when resumeMoving is true, so a hero that was idle before the freeze
    /// can stay idle.
    /// </summary>
    public void UnfreezeHero(BattleView battleView, Hero3DView heroView, bool resumeMoving)
    {
        if (heroView != null)
        {
            heroView.UnFreezeTint();
            if (resumeMoving)
            {
                heroView.SetMoving(true);
            }
        }
    }

    /// <summary>
    /// Turns on both the dizzy effect and the view's dizzy state; UnDizzyHero reverses both. A null
    /// view is ignored.
    /// </summary>
    public void DizzyHero(BattleView battleView, Hero3DView heroView)
    {
        if (heroView != null)
        {
            heroView.ShowHeroDizzy();
            heroView.SetDizzy(true);
        }
    }

    public void UnDizzyHero(BattleView battleView, Hero3DView heroView)
    {
        if (heroView != null)
        {
            heroView.StopHeroDizzy();
            heroView.SetDizzy(false);
        }
    }

    /// <summary>
    /// The colour is applied only while the area is hidden, so a second call with another
    /// spellIndex does not recolour it. spellIndex must be a valid index into ColorSpellsAreas.
    /// </summary>
    public void ShowSpellCastAreaView(BattleView battleView, int snakeId, int heroId, int spellIndex)
    {
        if (battleView.snake3DViews.ContainsKey(snakeId))
        {
            var snakeView = battleView.snake3DViews[snakeId];
            if (snakeView.hero3DView.ContainsKey(heroId))
            {
                var heroView = snakeView.hero3DView[heroId];
                if (!heroView.spellCastAreaView.isVisible)
                {
                    heroView.spellCastAreaView.SetColor(GameConfigConstants.ColorSpellsAreas[spellIndex]);
                    heroView.spellCastAreaView.Show();
                }
            }
        }
    }

    /// <summary>
    /// Hides the area view for the hero; an unknown snake or hero id does nothing.
    /// </summary>
    public void HideSpellCastAreaView(BattleView battleView, int snakeId, int heroId)
    {
        if (battleView.snake3DViews.ContainsKey(snakeId))
        {
            var snakeView = battleView.snake3DViews[snakeId];
            if (snakeView.hero3DView.ContainsKey(heroId))
            {
                var heroView = snakeView.hero3DView[heroId];
                heroView.spellCastAreaView.Hide();
            }
        }
    }

    public Snake3DView GetSnake3DView(BattleView battleView, int snakeId)
    {
        if (battleView.snake3DViews.ContainsKey(snakeId))
            return battleView.snake3DViews[snakeId];
        return null;
    }

    /// <summary>
    /// Magenta is returned for any mapped player id without an assigned colour.
    /// </summary>
    public Color GetPlayerColor(BattleView battleView, int mappedPlayerId)
    {
        if (battleView.playerColors.ContainsKey(mappedPlayerId))
        {
            return battleView.playerColors[mappedPlayerId];
        }
        else
        {
            return Color.magenta;
        }
    }

    /// <summary>
    /// Coroutine that redraws a countdown once per frame from the model's tick counter. Example:
    /// target tick 1200, current tick 1005 and a 100 ms interval give 195 × 100 / 1000 = 19.5,
    /// which rounds up to 20 and shows "0:20" in red.
    /// </summary>
    public IEnumerator Timer_Routine(BattleModel battleModel, long targetTick, bool timeInSecs, TextMeshProUGUI text, Action callback, Action onLastSeconds = null)
    {
        bool hasShownLastSeconds = false;
        while (true)
        {
            var currentTickNum = battleModel.battle.progress.tickNum;
            var tickIntervalMs = battleModel.tickConstants.tickIntervalMs;
            int timeInSeconds = (int)(Mathf.Ceil((targetTick - currentTickNum) * tickIntervalMs / 1000f));
            // Once the target tick has passed, the display is held at zero instead of going
            // negative.
            if (timeInSeconds < 0)
            {
                timeInSeconds = 0;
            }

            if (timeInSecs)
            {
                text.text = timeInSeconds.ToString();
            }
            else
            {
                // Example: 95 seconds become 1 minute and 35 seconds, displayed "1:35"; PadLeft
                // turns 5 seconds into "05".
                int minutes = (int)(timeInSeconds / 60f);
                int seconds = (int)(timeInSeconds % 60f);
                if (buildConfig.devMode && flagsService.GetFlag(FlagsService.Flag.ShowingTicks))
                {
                    text.text = $"{minutes}:{seconds.ToString().PadLeft(2, '0')} - {currentTickNum}";
                }
                else
                {
                    text.text = $"{minutes}:{seconds.ToString().PadLeft(2, '0')}";
                }

                // Only the minutes format turns red for the last 30 seconds. onLastSeconds fires
                // once per coroutine run, guarded by hasShownLastSeconds.
                if (minutes <= 0 && seconds <= 30)
                {
                    text.color = Color.red;
                    if (!hasShownLastSeconds)
                    {
                        hasShownLastSeconds = true;
                        onLastSeconds?.Invoke();
                    }
                }
            }

            // The text is written before this check, so the final frame shows the clamped value
            // before the callback runs and the loop ends.
            if (currentTickNum >= targetTick)
            {
                callback?.Invoke();
                break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Plays the deploy effect on the hero's transform, if the hero has a view.
    /// </summary>
    public void DeployHero(BattleView battleView, int heroId)
    {
        var heroView = GetHero3DViewById(battleView, heroId);
        if (heroView != null)
        {
            vfxService.SpawnDeploy(heroView.transform, battleView);
        }
    }

    /// <summary>
    /// Moves the same view object between snake dictionaries without recreating it. Dictionary.Add
    /// throws if the target snake already holds that hero id.
    /// </summary>
    public void SwitchHeroViewToOtherSnake(BattleView battleView, int stolenHeroId, int fromSnakeId, int toSnakeId)
    {
        if (battleView.snake3DViews.ContainsKey(fromSnakeId) && battleView.snake3DViews.ContainsKey(toSnakeId))
        {
            Snake3DView fromSnake3DView = battleView.snake3DViews[fromSnakeId];
            Snake3DView toSnake3DView = battleView.snake3DViews[toSnakeId];
            if (fromSnake3DView.hero3DView.ContainsKey(stolenHeroId))
            {
                Hero3DView heroView = fromSnake3DView.hero3DView[stolenHeroId];
                heroView.Show(true);
                fromSnake3DView.hero3DView.Remove(stolenHeroId);
                toSnake3DView.hero3DView.Add(stolenHeroId, heroView);
            }
        }
    }

    /// <summary>
    /// Tolerates a null obstacle dictionary and returns null for unknown ids.
    /// </summary>
    public ObstacleView GetObstacleView(int obstacleId, BattleView battleView)
    {
        ObstacleView obstacleView = null;

        if (battleView.obstacleViews != null && battleView.obstacleViews.ContainsKey(obstacleId))
        {
            obstacleView = battleView.obstacleViews[obstacleId];
        }
        return obstacleView;
    }

    public ItemView GetItemView(int itemId, BattleView battleView)
    {
        ItemView itemView = null;

        if (battleView.itemsViews != null && battleView.itemsViews.ContainsKey(itemId))
        {
            itemView = battleView.itemsViews[itemId];
        }
        return itemView;
    }

    /// <summary>
    /// The collect VFX can still read the item's transform after Destroy because Unity destroys
    /// objects at the end of the frame. A template without an eat effect falls back to the default
    /// effect name.
    /// </summary>
    public void RemoveItemView(int itemId, BattleView battleView)
    {
        ItemView itemView = this.GetItemView(itemId, battleView);
        if (itemView != null)
        {
            UnityEngine.Object.Destroy(battleView.itemsViews[itemId].gameObject);
            battleView.itemsViews.Remove(itemId);
            var vfxName = itemView.itemTemplate.eatItemVFX ?? "DefaultCollectItemEffect";
            vfxService.CollideItem(itemView.transform, vfxName, battleView);
        }
    }

    /// <summary>
    /// Returns null for a loot id without a view.
    /// </summary>
    public LootView GetLootView(BattleView battleView, int lootItemId)
    {
        if (battleView.lootViews.ContainsKey(lootItemId))
        {
            return battleView.lootViews[lootItemId];
        }
        return null;
    }

    /// <summary>
    /// Destroys the loot GameObject and drops its entry; unknown ids are ignored.
    /// </summary>
    public void RemoveDroppedLootView(BattleView battleView, int lootItemId)
    {
        if (battleView.lootViews.ContainsKey(lootItemId))
        {
            UnityEngine.Object.Destroy(battleView.lootViews[lootItemId].gameObject);
            battleView.lootViews.Remove(lootItemId);
        }
    }

    /// <summary>
    /// Uses the battle model from battleContext, not one passed in. The appear effect plays only
    /// when a view was actually created.
    /// </summary>
    public void CreateItemView(ItemTO item, BattleView battleView)
    {
        if (!battleView.itemsViews.ContainsKey(item.id))
        {
            var itemView = viewCreatingService.CreateItemView(battleContext.battleModel, item, battleView.viewRoot, battleView.spectatingMappedPlayerId);
            if (itemView == null)
                return;
            
            vfxService.SpawnBoxAppearedEffect(itemView.transform.position, battleView);

            battleView.itemsViews.Add(item.id, itemView);
        }
    }


    /// <summary>
    /// Does nothing for a tile id that already has a view or when creation returns no view.
    /// </summary>
    public void CreateTileView(TileTO tile, BattleView battleView, BattleModel battleModel)
    {
        if (battleView.tileViews.ContainsKey(tile.id)) return;
        var tileView = viewCreatingService.CreateTileView(battleView, tile, battleView.viewRoot, battleModel);
        if (tileView == null)
            return;
        battleView.tileViews.Add(tile.id, tileView);
    }

    /// <summary>
    /// Normalises its own copy of the vector and compares it exactly with the four unit axes.
    /// Example: (3, 0) becomes (1, 0) and maps to East, while a diagonal such as (1, 1) or a zero
    /// vector matches nothing and returns North.
    /// </summary>
    public Direction ConvertPositionToDirection(Vector2 position)
    {
        var direction = Direction.North;
        position.Normalize();

        if (position.Equals(Vector2.up))
        {
            direction = Direction.North;
        }
        else if (position.Equals(Vector2.down))
        {
            direction = Direction.South;
        }
        else if (position.Equals(Vector2.left))
        {
            direction = Direction.West;
        }
        else if (position.Equals(Vector2.right))
        {
            direction = Direction.East;
        }

        return direction;
    }

    /// <summary>
    /// The hero view attaches the marker itself; for items and obstacles the marker is parented
    /// directly.
    /// </summary>
    public void AddTutorialTargetToHero(BattleView battleView, int heroId)
    {
        var heroView = GetHero3DViewById(battleView, heroId);
        if (heroView != null && !heroView.Equals(null))
        {
            var prefab = prefabPool.LoadPrefab("World/Tutorial/TutorialBattleTarget");
            var target = UnityEngine.Object.Instantiate(prefab);
            heroView.AddTutorialTarget(target);
        }
    }

    public void RemoveTutorialTargetFromHero(BattleView battleView, int heroId)
    {
        var heroView = GetHero3DViewById(battleView, heroId);
        if (heroView != null && !heroView.Equals(null))
        {
            heroView.RemoveTutorialTarget();
        }
    }

    public void AddTutorialTargetToItem(BattleView battleView, int itemId)
    {
        var itemView = GetItemView(itemId, battleView);
        if (itemView != null && !itemView.Equals(null))
        {
            var prefab = prefabPool.LoadPrefab("World/Tutorial/TutorialBattleTarget");
            var target = UnityEngine.Object.Instantiate(prefab);
            // worldPositionStays false keeps the prefab's local offset relative to the item.
            target.transform.SetParent(itemView.transform, false);
        }
    }

    public void AddTutorialTargetToObstacle(BattleView battleView, int obstacleId)
    {
        var obstacleView = GetObstacleView(obstacleId, battleView);
        if (obstacleView != null && !obstacleView.Equals(null))
        {
            var prefab = prefabPool.LoadPrefab("World/Tutorial/TutorialBattleTarget");
            var target = UnityEngine.Object.Instantiate(prefab);
            target.transform.SetParent(obstacleView.transform, false);
        }
    }

    /// <summary>
    /// Does nothing if the hero has no view or already carries a spell view for this template id.
    /// East is left at the prefab's own orientation, and the other directions rotate it about z.
    /// </summary>
    public void AddSpellViewToHeroView(BattleView battleView, ViewPlayerRelation viewRelation, int heroId, string spellTemplateId, string prefabName, int width, int height, Direction direction)
    {
        var heroView = GetHero3DViewById(battleView, heroId);

        if (heroView != null && !heroView.HasSpellView(spellTemplateId))
        {
            var prefab = prefabPool.LoadPrefab("Particles/" + prefabName);
            var spellView = UnityEngine.Object.Instantiate(prefab);

            switch (direction) {
                case Direction.South:
                    spellView.transform.Rotate(new Vector3(0f, 0f, 180f));
                    break;

                case Direction.West:
                    spellView.transform.Rotate(new Vector3(0f, 0f, 90f));
                    break;

                case Direction.North:
                    spellView.transform.Rotate(new Vector3(0f, 0f, -90f));
                    break;
            }
            
            // A TintVFXView component is used when present. Otherwise every child mesh gets the
            // relation colour; Unity's renderer.material returns a per-renderer copy, so other
            // objects sharing that material keep their colour.
            if (viewRelation != ViewPlayerRelation.None)
            {
                var tintSpell = spellView.GetComponent<TintVFXView>();

                if (tintSpell != null)
                {
                    tintSpell.UpdateTint(viewRelation);
                }
                else
                {
                    var renderers = spellView.GetComponentsInChildren<MeshRenderer>();
                    if (renderers.Length > 0)
                    {
                        var color = ViewCreatingHelper.GetPlayerColorWithoutSelf(viewRelation);
                        foreach (var meshRenderer in renderers)
                        {
                            meshRenderer.material.SetColor("_Color", color);
                        }
                    }
                }
            }

            heroView.AddSpellView(spellView, spellTemplateId, width, height);
        }
    }

    /// <summary>
    /// Removes the spell view for this template from the hero's view; a missing view is ignored.
    /// </summary>
    public void DeleteSpellViewFromHeroView(BattleView battleView, int heroId, string spellTemplateId)
    {
        var heroView = GetHero3DViewById(battleView, heroId);

        if (heroView != null)
        {
            heroView.RemoveSpellView(spellTemplateId);
        }
    }

    /// <summary>
    /// Recomputes team relations after the spectated player changes. Spawn point keys are passed
    /// where a mapped player id is expected. NPC snakes are skipped, and a non-NPC snake without a
    /// view would make the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    public void OnSpectatingPlayerChanged(BattleModel battleModel, BattleView battleView)
    {
        foreach (var spawnPointView in battleView.spawnPoints.Keys)
        {
            var relation = viewCreatingService.GetHeroRelation(battleModel.battle.progress.teams, battleView, spawnPointView);
            var go = battleView.spawnPoints[spawnPointView];
            var spawnView = go.GetComponent<PlayerSpawnPointView>();
            spawnView.Init(relation);
        }

        for (int i = 0; i < battleModel.battle.progress.snakes.Count; i++)
        {
            SnakeTO snake = battleModel.battle.progress.snakes[i];
            if (snake.isNpcSnake)
                continue;

            Snake3DView snake3DView = battleView.snake3DViews[snake.snakeId];
            var relation = viewCreatingService.GetHeroRelation(battleModel.battle.progress.teams, battleView, snake.mappedPlayerId);

            foreach (var hero3DView in snake3DView.hero3DView.Values)
            {
                hero3DView.ResyncHeroRelation(relation);
            }
        }
    }

    public void IdleAllHeroes(BattleView battleView)
    {
        ToggleIdleAllHeroes(battleView, false);
    }

    public void MoveAllHeroes(BattleView battleView)
    {
        ToggleIdleAllHeroes(battleView, true);
    }

    /// <summary>
    /// flag true sets heroes moving and false makes them idle. Null, destroyed and
    /// non-model-controlled views are left untouched.
    /// </summary>
    private void ToggleIdleAllHeroes(BattleView battleView, bool flag)
    {
        foreach (var snakeView in battleView.snake3DViews)
        {
            foreach (var heroView in snakeView.Value.hero3DView.Values)
            {
                if (heroView != null && !heroView.Equals(null) && heroView.IsControlledByModel)
                {
                    heroView.SetMoving(flag);
                }
            }
        }
    }
}
