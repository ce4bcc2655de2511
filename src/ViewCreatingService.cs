/*
 * Instantiates battle view objects (obstacles, towers, items, tiles and hero models) from config
 * templates and places them under the given parent transforms. Prefabs come from two PrefabPool
 * instances: hero models and skins use heroPrefabPool, and everything else uses prefabPool. The
 * class also works out how a player relates to the spectated player (myself, same team, enemy),
 * which towers and hero views receive for their setup. Item and tile views are handed this service
 * itself during initialization.
 */
using UnityEngine;
using snake.model.items;
using snake.model.tiles;
using snake.gameconfig.items;
using snake.gameconfig.tiles;
using snake.gameconfig;
using System.Collections.Generic;
using snake.model;
using snake.gameconfig.spells;
using common.unity;

public class ViewCreatingService
{
    public readonly BattleRepositoryFactory battleRepositoryFactory;
    public readonly PrefabPool prefabPool;
    public readonly PrefabPool heroPrefabPool;
    public readonly BattleTimeMultiplier battleTimeMultiplier;
    public readonly UIHelper uiHelper;
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly VFXService vfxService;

    public const string OBSTACLES_PATH = "World/Obstacles/";
    public const string ITEM_PATH = "World/Items/";

    public ViewCreatingService(PrefabPool prefabPool, PrefabPool heroPrefabPool, BattleRepositoryFactory battleRepositoryFactory, BattleTimeMultiplier battleTimeMultiplier, UIHelper uiHelper, VFXService vfxService)
    {       
        this.prefabPool = prefabPool;
        this.heroPrefabPool = heroPrefabPool;
        this.battleRepositoryFactory = battleRepositoryFactory;
        this.battleTimeMultiplier = battleTimeMultiplier;
        this.uiHelper = uiHelper;
        // The config handler is copied from the factory, so both refer to the same config.
        battleConfigHandler = battleRepositoryFactory.battleConfigHandler;
        this.vfxService = vfxService;
    }

    public void AddHero3DObjectToHero3DView(Dictionary<int, PlayerTeamTO> teams, BattleView battleView, Hero3DView hero3DView, GameObject hero3DGo, int mappedPlayerId, string heroTemplateId) 
    {
        // Any previous model is destroyed first, so calling this again replaces the model instead
        // of stacking two.
        hero3DView.DestroyHeroModelGO();

        // GetComponent looks only on the model's root object, so an Animator on a child leaves
        // this null.
        hero3DView.animator = hero3DGo.GetComponent<Animator>();
        hero3DView.SetMoving(true);
        hero3DView.SetHeroModelGO(hero3DGo, heroTemplateId);

        // The model is parented under heroAngle at its origin, so that transform's rotation
        // applies to the model.
        hero3DGo.transform.SetParent(hero3DView.heroAngle.transform);
        hero3DGo.transform.localPosition = Vector3.zero;

        hero3DView.Init(GetHeroRelation(teams, battleView, mappedPlayerId));
    }

    public ObstacleView CreateObstacleView(ObstacleTO obstacle, Transform parent)
    {
        var obstacleTemplate = battleConfigHandler.config.GetObstacleTemplate(obstacle.templateId);

        // A missing template is warned about and gets no view.
        if (obstacleTemplate == null)
        {
            common.FPLogger.Warn("cannot find obstacle template " + obstacle.templateId);
            return null;
        }        

        // The path is built from the OBSTACLES_PATH constant, the same path
        // PrefabPathHelper.GetObstaclePrefabPath builds.
        var prefab = prefabPool.LoadPrefab(OBSTACLES_PATH + obstacleTemplate.prefabName);

        var go = GameObject.Instantiate(prefab);
        go.name = "Obstacle" + obstacle.id;
        go.transform.SetParent(parent);
        go.transform.position = obstacle.position.GetVector();

        // Returns null if the prefab's root has no ObstacleView.
        var obstacleView = go.GetComponent<ObstacleView>();        

        return obstacleView;
    }

    public TowerView CreateTowerView(Dictionary<int, PlayerTeamTO> teams, BattleView battleView, HeroTO tower, Color playerColor, Transform parent)
    {
        // Towers are looked up among hero templates, but their prefab path sits under World/
        // rather than World/Heroes/.
        var towerTemplate = battleRepositoryFactory.battleConfigHandler.config.HeroById(tower.templateId);

        var prefab = prefabPool.LoadPrefab("World/" + towerTemplate.prefab);

        var go = GameObject.Instantiate(prefab);
        go.name = "tower" + tower.heroId;
        go.transform.SetParent(parent);
        go.transform.position = tower.position.GetVector();
        // The tower is scaled uniformly by the template's factor.
        go.transform.localScale = new Vector3(towerTemplate.scaleFactor, towerTemplate.scaleFactor, towerTemplate.scaleFactor);

        var towerView = go.GetComponent<TowerView>();
        // Dependencies are set before Init, which receives the relation to the spectated player.
        towerView.InitDependencies(uiHelper, vfxService);
        towerView.Init(playerColor, GetHeroRelation(teams, battleView, tower.mappedPlayerId), towerTemplate, tower);        

        return towerView;
    }

    public ViewPlayerRelation GetHeroRelation(Dictionary<int, PlayerTeamTO> teams, BattleView battleView, int heroMappedPlayerId)
    {
        // Starts as Myself and changes only when the ids differ. For example, spectating player 2
        // and a hero of player 5 on another team gives Enemy.
        var relation = ViewPlayerRelation.Myself;
        var areOnSameTeam = battleRepositoryFactory.battleModelHelper.ArePlayersOnSameTeam(teams, battleView.spectatingMappedPlayerId, heroMappedPlayerId);

        if (battleView.spectatingMappedPlayerId != heroMappedPlayerId)
        {
            if (areOnSameTeam)
            {
                relation = ViewPlayerRelation.SameTeam;
            }
            else
            {
                relation = ViewPlayerRelation.Enemy;
            }
        }

        return relation;
    }

    public Color GetOutlineHeroColor(Dictionary<int, PlayerTeamTO> teams, BattleView battleView, int heroMappedPlayerId)
    {        
        var relation = GetHeroRelation(teams, battleView, heroMappedPlayerId);
        var color = ViewCreatingHelper.GetOutlineRelationColor(relation);

        return color;
    }

    public int GetSortIndex(float y)
    {
        // A higher y gives a lower sort index: y 250 gives -2 and y -250 gives 2. The cast
        // truncates toward zero, so any y from -99 to 99 gives 0.
        int sortIndex = (int)((-y) / 100);
        return sortIndex;
    }

    public ItemView CreateItemView(BattleModel battleModel, ItemTO item, Transform parent, int spectatingMappedPlayerId)
    {
        var itemTemplate = battleRepositoryFactory.battleConfigHandler.config.GetItemTemplate(item.templateId);

        // Items whose template names no view prefab get no view, so callers must handle null;
        // tiles below follow the same rule.
        if (string.IsNullOrEmpty(itemTemplate.itemViewPrefab))
        {
            return null;
        }

        var prefab = prefabPool.LoadPrefab(ITEM_PATH + itemTemplate.itemViewPrefab);

        var go = GameObject.Instantiate(prefab);
        go.name = itemTemplate.id + "-" + item.id;
        go.transform.SetParent(parent);

        var itemView = go.GetComponent<ItemView>();
        itemView.transform.position = item.position.GetVector();
        itemView.Init(this, battleModel, item, itemTemplate, spectatingMappedPlayerId);
        // The sort index comes from the item's y, so y 450 gives -4.
        itemView.Sort(GetSortIndex(item.position.y));

        return itemView;
    }

    public TileView CreateTileView(BattleView battleView, TileTO tile, Transform parent, BattleModel battleModel)
    {
        var tileTemplate = battleRepositoryFactory.battleConfigHandler.config.GetTileTemplate(tile.templateId);

        if (string.IsNullOrEmpty(tileTemplate.tileViewPrefab))
        {
            return null;
        }

        var tilePrefab = prefabPool.LoadPrefab("World/Tiles/" + tileTemplate.tileViewPrefab);

        var go = GameObject.Instantiate(tilePrefab);
        go.name = tileTemplate.id + "-" + tile.id;
        go.transform.SetParent(parent);

        // Tile bounds are divided by 1000 into scene units, so x 2500 gives 2.5. This sets a local
        // position, while obstacles and items set a world position.
        go.transform.localPosition = new Vector2(tile.bound.x / 1000.0f, tile.bound.y / 1000.0f);

        var tileView = go.GetComponent<TileView>();
        // Dependencies are passed before Init, which receives the battle view and tile data.
        tileView.InitDependencies(battleTimeMultiplier, battleRepositoryFactory.battleConfigHandler, prefabPool, this, battleModel);
        tileView.Init(battleView, tile);

        return tileView;
    }

    public GameObject CreateHeroForBox3DView(Box3DView boxView, string heroTemplateId, Color outlineColor, string skinId)
    {
        var obj = CreateHero3DGameObject(heroTemplateId, skinId);
        // The box's heroAngle is tilted 60 degrees around the X axis, and the model faces
        // Vector3.back inside that tilted frame.
        boxView.heroAngle.transform.localRotation = Quaternion.AngleAxis(-60, Vector2.right);
        obj.transform.SetParent(boxView.heroAngle.transform);
        obj.transform.localPosition = Vector3.zero;
        var objDirection = Vector3.back;
        obj.transform.localRotation = Quaternion.LookRotation(objDirection, Vector3.up);

        SkinnedMeshRenderer skinnedMeshRenderer = obj.GetComponentInChildren<SkinnedMeshRenderer>();
        // Only the first SkinnedMeshRenderer found is greyscaled and outlined, while every
        // MeshRenderer below gets the same settings. Setting values through .material gives each
        // renderer its own material instance and leaves the shared material untouched.
        if (skinnedMeshRenderer != null)
        {
            skinnedMeshRenderer.material.SetFloat("_Greyscale", 1);
            skinnedMeshRenderer.material.SetColor("_OutlineColor", outlineColor);
            skinnedMeshRenderer.material.SetFloat("_Outline", GameConfigConstants.SpawnHeroOutlineWidth);
        }

        MeshRenderer[] meshRenderers = obj.GetComponentsInChildren<MeshRenderer>();
        foreach (var meshRenderer in meshRenderers)
        {
            meshRenderer.material.SetFloat("_Greyscale", 1);
            meshRenderer.material.SetColor("_OutlineColor", outlineColor);
            meshRenderer.material.SetFloat("_Outline", GameConfigConstants.SpawnHeroOutlineWidth);
        }

        var heroRig = obj.GetComponentInChildren<HeroRig>();
        boxView.InitShadow(heroRig);

        return obj;
    }

    public GameObject LoadHeroPrefab(HeroTemplate heroTemplate, string skinId)
    {
        string path;

        // A null or empty skin id loads the base hero prefab; any other value loads the prefab
        // from the hero's skin folder.
        if (string.IsNullOrEmpty(skinId))
        {
            path = PrefabPathHelper.GetHeroPrefabPath(heroTemplate);
        }
        else
        {
            path = PrefabPathHelper.GetHeroPrefabPathWithSkin(heroTemplate, skinId);
        }

        var prefab = heroPrefabPool.LoadPrefab(path);

        return prefab;
    }

    public GameObject CreateHero3DGameObject(string heroTemplateId, string skinId)
    {
        var heroTemplate = battleRepositoryFactory.battleConfigHandler.config.HeroById(heroTemplateId);
        var prefab = LoadHeroPrefab(heroTemplate, skinId);

        Vector3 scale = Vector3.one;

        // Scale factors of zero or below keep scale 1.
        if (heroTemplate.scaleFactor > 0)
        {
            scale.Set(heroTemplate.scaleFactor, heroTemplate.scaleFactor, heroTemplate.scaleFactor);
        }

        var hero3DGo = GameObject.Instantiate(prefab);

        hero3DGo.name = heroTemplateId;
        hero3DGo.transform.localScale = scale;

        return hero3DGo;
    }

    /// <summary>
    /// This overload loads a path directly and applies scaleFactor as given, with no check for
    /// positive values. The object is named after the path.
    /// </summary>
    public GameObject CreateHero3DGameObject(string prefabPath, float scaleFactor)
    {
        var prefab = heroPrefabPool.LoadPrefab(prefabPath);

        var hero3DGo = GameObject.Instantiate(prefab);

        hero3DGo.name = prefabPath;
        hero3DGo.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);

        return hero3DGo;
    }

    public ViewPlayerRelation GetViewPlayerRelation(Dictionary<int, PlayerTeamTO> teams, int mappedPlayerId1, int mappedPlayerId2)
    {
        // Unlike GetHeroRelation, this compares two given players instead of the spectated one,
        // and it asks about teams only when the ids differ.
        var heroRelation = ViewPlayerRelation.Enemy;
        if (mappedPlayerId1 == mappedPlayerId2)
        {
            heroRelation = ViewPlayerRelation.Myself;
        }
        else if (battleRepositoryFactory.battleModelHelper.ArePlayersOnSameTeam(teams, mappedPlayerId1, mappedPlayerId2))
        {
            heroRelation = ViewPlayerRelation.SameTeam;
        }

        return heroRelation;
    }
}
