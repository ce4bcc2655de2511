/*
 * Builds a scaled minimap of the battle and keeps it in step: a background sprite loaded per map,
 * plus marker objects for flame and healing tiles, towers and bases, obstacles, items, the local
 * player's boxes and snakes. InitDependencies must run before Init, because Init's obstacle pass
 * reads the stored battle model and context. Each DoUpdate compares the model's lists with the
 * marker dictionaries and adds markers for new ids; items, snakes and boxes that leave the model
 * are deactivated and dropped, while the rest stay. Positions use 8 units per tile under
 * tilesParent, whose scale fits the whole map to the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using snake.gameconfig;
using TMPro;
using DG.Tweening;
using snake.model;
using snake.model.items;
using snake.model.tiles;
using snake.gameconfig.tiles;
using common;

public class MinimapUI : MonoBehaviour
{
    private BattleContext battleContext;
    private BattleRepositoryFactory battleRepositoryFactory;
    private BattleTimeMultiplier battleTimeMultiplier;
    private BattleModel battleModel;
    private ViewCreatingService viewCreatingService;

    /// <summary>
    /// Set on each DoUpdate and used for the ally or enemy colour of towers and healing tiles; that
    /// colour is chosen once, when the marker is made.
    /// </summary>
    private int spectatingMappedPlayerId;

    /// <summary>
    /// Pools keyed by prefab path, one for plain markers and one for the snake prefab with its
    /// number label.
    /// </summary>
    public ObjectPool<string> poolMinimapTiles = new ObjectPool<string>();
    public ObjectPool<string> poolSnakeMinimapTiles = new ObjectPool<string>();
    /// <summary>
    /// Each dictionary maps a model id to its marker, and its keys are what the Sync methods test
    /// so a marker is not added twice; Dictionary.Add throws on a repeated id.
    /// </summary>
    private Dictionary<int, MinimapTile> tiles = new Dictionary<int, MinimapTile>();
    private Dictionary<int, MinimapTile> snakes = new Dictionary<int, MinimapTile>();
    private Dictionary<int, MinimapTile> boxes = new Dictionary<int, MinimapTile>();
    private Dictionary<int, MinimapTile> items = new Dictionary<int, MinimapTile>();
    private Dictionary<int, MinimapTile> obstacles = new Dictionary<int, MinimapTile>();
    private Dictionary<int, MinimapTile> towers = new Dictionary<int, MinimapTile>();
    private Dictionary<int, MinimapTile> healingTiles = new Dictionary<int, MinimapTile>();

    [SerializeField]
    private Transform tilesParent;
    [SerializeField]
    private UnityEngine.UI.Image minimapBackgound;

    /// <summary>
    /// Cleared when the map has no minimap texture, which turns DoUpdate into a no-op.
    /// </summary>
    private bool shouldUpdate = true;
    private MapTemplate mapTemplate;
    /// <summary>
    /// The local player, not the spectated one, decides which boxes are shown.
    /// </summary>
    private int localMappedPlayerId;

    private GameObject minimapTilePrefab;
    private GameObject minimapTileSnakePrefab;

    private const string uIMinimapMinimapTile = "UI/Minimap/MinimapTile";
    private const string uIMinimapMinimapTileSnake = "UI/Minimap/MinimapTileSnake";

    public void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        this.battleRepositoryFactory = battleContext.battleRepositoryFactory;
        this.battleTimeMultiplier = battleContext.battleTimeMultiplier;
        this.battleModel = battleContext.battleModel;
        this.viewCreatingService = battleContext.viewCreatingService;
    }

    /// <summary>
    /// Reads the map and local player from the argument, but InitObstacles uses the battleModel
    /// field set by InitDependencies.
    /// </summary>
    public void Init(BattleModel battleModel)
    {
        this.mapTemplate = battleModel.mapTemplate;
        this.localMappedPlayerId = battleModel.localMappedPlayerId;

        this.minimapTilePrefab = Resources.Load<GameObject>(uIMinimapMinimapTile);
        if (minimapTilePrefab == null)
        {
            FPLogger.Log("Cannot find minimap tile prefab in UI/Minimap/MinimapTile");
        }

        this.minimapTileSnakePrefab = Resources.Load<GameObject>(uIMinimapMinimapTileSnake);
        if (minimapTileSnakePrefab == null)
        {
            FPLogger.Log("Cannot find minimap snake tile prefab in UI/Minimap/MinimapTileSnake");
        }

        var texture = Resources.Load<Texture2D>("Maps/Minimaps/" + mapTemplate.id);
        if (texture == null)
        {
            FPLogger.Warn("minimap for map " + mapTemplate.id + " not found.");
            // Returning here also leaves the panel size and obstacle markers unset.
            shouldUpdate = false;
            return;
        }

        minimapBackgound.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);

        // Integer division counts whole 1000-unit tiles, e.g. a 40000-wide map gives 40. The scale
        // 25 / 40 = 0.625 then makes the width 8 * 40 * 0.625 = 200 plus 15 padding, so the width
        // is 215 for any map size, while the height follows the map's aspect.
        long numberOfTilesInX = mapTemplate.width / 1000;
        long numberOfTilesInY = mapTemplate.height / 1000;
        var requiredMinimapSize = 25;
        float requiredTileSize = 8f;
        var requiredMapScale = requiredMinimapSize / (float) numberOfTilesInX;

        var rect = this.transform as RectTransform;
        rect.sizeDelta = new Vector2(requiredTileSize * numberOfTilesInX, requiredTileSize * numberOfTilesInY) * requiredMapScale + new Vector2(15, 15);

        // Scaling the parent by the same factor lets every marker use unscaled positions of 8 per
        // tile.
        tilesParent.localScale = Vector3.one * requiredMapScale;

        InitObstacles();
    }

    private void InitObstacles()
    {
        // Runs on empty dictionaries, so it adds without the ContainsKey check that SyncObstacles
        // uses.
        for (var i = 0; i < battleModel.battle.progress.destructableObstacles.Count; i++)
        {
            ObstacleTO obstacle = battleModel.battle.progress.destructableObstacles[i];
            AddObstacle(obstacle, GameConfigConstants.MinimapObstacleColor, MinimapTile.Type.OBSTACLE, 8);
        }
    }

    /// <summary>
    /// New markers get a MinimapTile component and start inactive; the Add methods place, set up
    /// and activate them.
    /// </summary>
    private GameObject CreateMinimapTileGameObject()
    {
        GameObject go = Instantiate(minimapTilePrefab);
        go.transform.SetParent(tilesParent, false);
        go.AddComponent<MinimapTile>();
        go.SetActive(false);
        return go;
    }
    private GameObject CreateSnakeMinimapTileGameObject()
    {
        GameObject go = Instantiate(minimapTileSnakePrefab);
        go.transform.SetParent(tilesParent, false);
        go.AddComponent<MinimapTile>();
        go.SetActive(false);
        return go;
    }

    private MinimapTile AddTile(snake.model.tiles.TileTO tile, string color, MinimapTile.Type type, int tileSizeX, int tileSizeY)
    {
        // The bound centre is scaled by 8 into the parent's space; unlike the other markers, this
        // one takes separate width and height.
        GameObject go = poolMinimapTiles.Get(uIMinimapMinimapTile, CreateMinimapTileGameObject);
        Vector2 pos = tile.bound.GetCenter();
        pos.x *= 8;
        pos.y *= 8;
        go.transform.localPosition = pos;
        MinimapTile mf = go.GetComponent<MinimapTile>();
        mf.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        mf.Init(type, tileSizeX, tileSizeY, null);
        mf.ApplySpecialColor(color);
        tiles.Add(tile.id, mf);
        go.SetActive(true);
        return mf;
    }

    /// <summary>
    /// Shared by bases and towers, which both go into the towers dictionary keyed by heroId; the
    /// tower marker is twice the tile size.
    /// </summary>
    private void AddTowerTile(snake.model.HeroTO tower, string color, MinimapTile.Type type, int tileSize)
    {
        GameObject go = poolMinimapTiles.Get(uIMinimapMinimapTile, CreateMinimapTileGameObject);
        Vector2 pos = new Vector2(tower.position.GetVector().x, tower.position.GetVector().y);
        go.transform.localPosition = pos * tileSize;
        go.SetActive(true);
        MinimapTile mf = go.GetComponent<MinimapTile>();
        mf.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        mf.Init(type, tileSize * 2, "tower-minimap");
        mf.ApplySpecialColor(color);
        towers.Add(tower.heroId, mf);
    }

    /// <summary>
    /// On maps that are not PvE, enemy snakes get no marker and are not stored, so SyncSnakes calls
    /// this again on each update while they have heroes, and its later passes skip them.
    /// </summary>
    private void AddSnakeTile(snake.model.SnakeTO snake, MinimapTile.Type type, int tileSize)
    {
        var playerRelation = battleContext.viewCreatingService.GetHeroRelation(
              battleContext.battleModel.battle.progress.teams,
              battleContext.battleView,
              snake.mappedPlayerId);

        if (!mapTemplate.IsPvEMap() && playerRelation == ViewPlayerRelation.Enemy)
        {
            return;
        }

        // No position is set here; the last pass of SyncSnakes places the marker in the same
        // update.
        GameObject go = poolSnakeMinimapTiles.Get(uIMinimapMinimapTileSnake, CreateSnakeMinimapTileGameObject);
        MinimapTile mf = go.GetComponent<MinimapTile>();
        mf.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        mf.Init(type, tileSize * 3, "snake-minimap");
        Color color = ViewCreatingHelper.GetHealtBarRelationColor(playerRelation);
        mf.ApplySpecialColor(color);
        mf.isInvisible = false;
        TextMeshProUGUI text = go.GetComponentInChildren<TextMeshProUGUI>();
        text.enabled = true;
        // The label shows the mapped player id; NPC snakes hide it and instead scale the child
        // image to twice the tile size, 16 for size 8.
        text.text = snake.mappedPlayerId.ToString();

        if (snake.isNpcSnake)
        {
            text.enabled = false;
            UnityEngine.UI.Image image = mf.GetComponentInChildren<UnityEngine.UI.Image>();
            image.transform.localScale = new Vector3(tileSize * 2, tileSize * 2, 1);
        }

        go.SetActive(true);
        snakes.Add(snake.snakeId, mf);
    }

    /// <summary>
    /// Boss markers use the plain pool, are four times the tile size, and get no colour here.
    /// </summary>
    private void AddBossTile(snake.model.SnakeTO snake, MinimapTile.Type type, int tileSize)
    {
        GameObject go = poolMinimapTiles.Get(uIMinimapMinimapTile, CreateMinimapTileGameObject);
        go.SetActive(true);
        go.transform.localPosition = snake.snakePosition.GetVector() * tileSize;
        MinimapTile mf = go.GetComponent<MinimapTile>();
        mf.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        mf.Init(type, tileSize * 4, "snake-minimap");
        snakes.Add(snake.snakeId, mf);
    }

    /// <summary>
    /// Box markers get no colour here and are twice the tile size.
    /// </summary>
    private void AddBoxTile(snake.model.SpawnedBoxTO box, MinimapTile.Type type, int tileSize)
    {
        GameObject go = poolMinimapTiles.Get(uIMinimapMinimapTile, CreateMinimapTileGameObject);
        go.transform.localPosition = box.position.GetVector() * tileSize;
        go.SetActive(true);
        MinimapTile mf = go.GetComponent<MinimapTile>();
        mf.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        mf.Init(type, tileSize * 2, "box-minimap");
        boxes.Add(box.id, mf);
    }

    /// <summary>
    /// Like the other Add methods, this one activates the object once the item marker is set up.
    /// </summary>
    private void AddItemTile(ItemTO item, MinimapTile.Type type, int tileSize, Color color)
    {
        GameObject go = poolMinimapTiles.Get(uIMinimapMinimapTile, CreateMinimapTileGameObject);
        go.transform.localPosition = item.position.GetVector() * tileSize;
        MinimapTile mf = go.GetComponent<MinimapTile>();
        mf.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        mf.Init(type, tileSize, "box-minimap");
        mf.ApplySpecialColor(color);
        mf.isInvisible = false;
        items.Add(item.id, mf);
        go.SetActive(true);
    }

    /// <summary>
    /// Positions use the fixed factor 8 whatever tileSize is; tileSize only sets the marker size.
    /// </summary>
    private MinimapTile AddObstacle(snake.model.ObstacleTO obstacle, string color, MinimapTile.Type type, int tileSize)
    {
        GameObject go = poolMinimapTiles.Get(uIMinimapMinimapTile, CreateMinimapTileGameObject);
        Vector2 pos = obstacle.position.GetVector();
        pos.x *= 8;
        pos.y *= 8;
        go.transform.localPosition = pos;
        MinimapTile mf = go.GetComponent<MinimapTile>();
        mf.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        mf.Init(type, tileSize, null);
        mf.ApplySpecialColor(color);
        obstacles.Add(obstacle.id, mf);
        go.SetActive(true);
        return mf;
    }

    private MinimapTile AddHealingTile(snake.model.tiles.HealingTileTO healingTile, string color, MinimapTile.Type type, int tileSize)
    {
        GameObject go = poolMinimapTiles.Get(uIMinimapMinimapTile, CreateMinimapTileGameObject);
        Vector2 position = healingTile.bound.GetCenter();
        position.x *= 8;
        position.y *= 8;
        go.transform.localPosition = position;
        MinimapTile minimapTile = go.GetComponent<MinimapTile>();
        minimapTile.InitDependencies(battleContext.globalContext.spritesheetPool, battleContext.globalContext.uiHelper);
        // Size is tileSize times the bound in whole tiles: a bound 3000 by 2000 with tileSize 8
        // gives 24 by 16.
        minimapTile.Init(type, (int) (tileSize * (healingTile.bound.GetWidth() / 1000)), (int) (tileSize * (healingTile.bound.GetHeight() / 1000)), null);
        minimapTile.ApplySpecialColor(color);
        go.SetActive(true);
        healingTiles.Add(healingTile.id, minimapTile);
        return minimapTile;
    }

    public void DoUpdate(BattleModel battleModel, int spectatingMappedPlayerId)
    {
        this.spectatingMappedPlayerId = spectatingMappedPlayerId;

        if (shouldUpdate)
        {
            SyncBoxes(battleModel.battle.progress.spawnedBoxes);
            SyncTiles(battleModel.battle.progress.activeTiles);
            SyncItems(battleModel.battle.progress.items);
            SyncObstacles(battleModel.battle.progress.destructableObstacles);
            // Bases and towers both feed the towers dictionary, so the two lists are synced
            // through one method.
            SyncTowers(battleModel.battle.progress.bases, battleModel.battle.progress.teams);
            SyncTowers(battleModel.battle.progress.towers, battleModel.battle.progress.teams);
            SyncHealingTiles(battleModel.battle.progress.activeTiles, battleModel.battle.progress.teams);
            SyncSnakes(battleModel.battle.progress.snakes);
        }
    }

    /// <summary>
    /// Relation is taken from the spectated player's view at creation time: enemy healing tiles get
    /// the enemy colour, all others the ally colour, and the marker is never removed or recoloured
    /// here.
    /// </summary>
    private void SyncHealingTiles(List<TileTO> activeTilesInModel, Dictionary<int, PlayerTeamTO> teams)
    {
        foreach (TileTO tile in activeTilesInModel)
        {
            if (tile is HealingTileTO healingTile)
            {
                if (!healingTiles.ContainsKey(healingTile.id))
                {
                    var relation = viewCreatingService.GetViewPlayerRelation(teams, spectatingMappedPlayerId, healingTile.mappedPlayerId);

                    var color = relation == ViewPlayerRelation.Enemy ? GameConfigConstants.EnemyMinimapHealingTileColor : GameConfigConstants.AllyMinimapHealingTileColor;

                    AddHealingTile(healingTile, color, MinimapTile.Type.ITEM, 8);
                }
            }
        }
    }

    private void SyncTowers(List<HeroTO> towersInModel, Dictionary<int, PlayerTeamTO> teams)
    {
        foreach (HeroTO tower in towersInModel)
        {
            if (!towers.ContainsKey(tower.heroId))
            {
                var relation = viewCreatingService.GetViewPlayerRelation(teams, spectatingMappedPlayerId, tower.mappedPlayerId);

                var color = relation == ViewPlayerRelation.Enemy ? GameConfigConstants.EnemyMinimapTowerColor : GameConfigConstants.AllyMinimapTowerColor;

                AddTowerTile(tower, color, MinimapTile.Type.TOWER, 8);
            }
        }
    }

    private void SyncObstacles(List<ObstacleTO> obstaclesInModel)
    {
        foreach (var obstacle in obstaclesInModel)
        {
            if (!obstacles.ContainsKey(obstacle.id))
            {
                AddObstacle(obstacle, GameConfigConstants.MinimapObstacleColor, MinimapTile.Type.OBSTACLE, 8);
            }
            // The lookup after the add relies on AddObstacle storing the marker under obstacle.id.
            var minimapTile = obstacles[obstacle.id];

            // isInvisible records the applied state, so the colour is reapplied only when
            // isDestroyed changes: a destroyed obstacle turns white at alpha 0 once and stays so
            // until it is no longer destroyed.
            if (obstacle.isDestroyed && !minimapTile.isInvisible)
            {
                minimapTile.ApplySpecialColor(GameConfigConstants.WhiteColor, 0);
                minimapTile.isInvisible = true;
            }
            else if (!obstacle.isDestroyed && minimapTile.isInvisible)
            {
                minimapTile.ApplySpecialColor(GameConfigConstants.MinimapObstacleColor);
                minimapTile.isInvisible = false;
            }
        }
    }


    private void SyncItems(Dictionary<int, ItemTO> itemsInModel)
    {
        var tileSize = 8;

        HashSet<int> itemIds = new HashSet<int>();

        foreach (ItemTO itemTO in itemsInModel.Values)
        {
            if (!items.ContainsKey(itemTO.id))
            {
                // Coin loot gets the essence colour from its hex string; every other item is
                // white.
                var c = itemTO is CoinLootItemTO ? ColorX.FromHex(GameConfigConstants.EssenceItemColor) : Color.white;
                AddItemTile(itemTO, MinimapTile.Type.ITEM, tileSize, c);
            }
            itemIds.Add(itemTO.id);
        }

        // Removals are gathered first because a dictionary cannot change while its keys are
        // enumerated.
        HashSet<int> itemsToRemove = new HashSet<int>();

        foreach (var i in items.Keys)
        {
            if (!itemIds.Contains(i))
            {
                itemsToRemove.Add(i);
            }
        }

        foreach (var i in itemsToRemove)
        {
            items[i].gameObject.SetActive(false);
            items.Remove(i);
        }
    }

    private void SyncTiles(List<TileTO> tilesInModel)
    {
        foreach (TileTO tile in tilesInModel)
        {
            if (tile is FlameTileTO && !tiles.ContainsKey(tile.id))
            {
                var flameTile = tile as FlameTileTO;
                // The size is 8 per whole tile: a bound 2500 wide gives 2 whole tiles, so 16.
                var tileSizeX = 8 * (int) (flameTile.bound.width / 1000);
                var tileSizeY = 8 * (int) (flameTile.bound.height / 1000);

                AddTile(tile, GameConfigConstants.MinimapFlameTilesColor, MinimapTile.Type.FLAME_TILE, tileSizeX, tileSizeY);
            }
        }
    }

    /// <summary>
    /// Adds the flame marker ahead of SyncTiles and blinks it for the template's warning time; once
    /// the id is in tiles, neither this nor SyncTiles adds it again, so the blink plays at most
    /// once per tile.
    /// </summary>
    public void ShowFlamingTilesWarning(FlameTileTO flameTile)
    {
        if (tiles.ContainsKey(flameTile.id))
        {
            return;
        }

        var tileSizeX = 8 * (int) (flameTile.bound.width / 1000);
        var tileSizeY = 8 * (int) (flameTile.bound.height / 1000);

        var minimapTileImage = AddTile(flameTile, GameConfigConstants.MinimapFlameTilesColor, MinimapTile.Type.FLAME_TILE, tileSizeX, tileSizeY);
        var flameTemplate = battleRepositoryFactory.battleConfigHandler.config.GetTileTemplate(flameTile.templateId) as FlameTileTemplate;

        if (flameTemplate != null)
        {
            // Ticks times tick length gives milliseconds, e.g. 10 ticks of 100 ms give 1000 ms.
            var warningTime = flameTemplate.warningTickDuration * battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.battleTickIntervalMs;
            PlayFlameWarningAnimation(warningTime, minimapTileImage);
        }
    }

    private void PlayFlameWarningAnimation(int durationMS, MinimapTile minimapTile)
    {
        var opacity = 0f;
        // Both times shrink by the time multiplier. At multiplier 1 and 1000 ms, durationSec is 1
        // and delaySec 0.25, so loops = max(2, 1) * 4 = 8 half-blinks of 0.25 s, 2 s in all; the
        // floor of 2 keeps short warnings at 2 scaled seconds.
        var durationSec = durationMS / (1000f * battleTimeMultiplier.GetTimeMultiplier());
        var delaySec = 0.25f / battleTimeMultiplier.GetTimeMultiplier();
        var loops = Mathf.Max(2, (int) durationSec) * (int) (1 / delaySec);
        var minimapTileImage = minimapTile.GetComponentInChildren<UnityEngine.UI.Image>();

        if (minimapTileImage == null)
        {
            return;
        }

        // Tweens only alpha, keeping the colour's RGB, from its current value to 0 and back in
        // Yoyo loops.
        DOTween.To(() => minimapTileImage.color.a, (newValue) =>
        {
            var color = minimapTileImage.color;
            color.a = newValue;
            minimapTileImage.color = color;
        }, opacity, delaySec).SetLoops(loops, LoopType.Yoyo);
    }

    private void SyncSnakes(List<SnakeTO> battleSnakes)
    {
        var tileSize = 8;
        HashSet<int> snakesIds = new HashSet<int>();

        // Snakes with no heroes are left out of snakesIds and so lose their marker below.
        foreach (SnakeTO snake in battleSnakes)
        {
            if (snake.heroes.Count > 0)
            {
                if (!snakes.ContainsKey(snake.snakeId))
                {
                    if (snake.isBossSnake)
                    {
                        AddBossTile(snake, MinimapTile.Type.BOSS, tileSize);
                    }
                    else
                    {
                        AddSnakeTile(snake, MinimapTile.Type.SNAKE, tileSize);
                    }
                }
                snakesIds.Add(snake.snakeId);
            }
        }

        HashSet<int> snakesToRemove = new HashSet<int>();
        foreach (SnakeTO snake in battleSnakes)
        {
            if (!snakesIds.Contains(snake.snakeId))
            {
                snakesToRemove.Add(snake.snakeId);
            }
        }

        foreach (var key in snakes.Keys)
        {
            if (!snakesIds.Contains(key))
            {
                snakesToRemove.Add(key);
            }
        }

        // The ContainsKey check covers ids gathered from the model that never had a marker, such
        // as heroless or skipped enemy snakes.
        foreach (var snakeId in snakesToRemove)
        {
            if (snakes.ContainsKey(snakeId))
            {
                snakes[snakeId].gameObject.SetActive(false);
                snakes.Remove(snakeId);
            }
        }

        // The last pass updates only snakes with markers: invisibility of the first hero sets
        // alpha 0, and on becoming visible the relation colour is applied again; the position is
        // set on each update.
        foreach (SnakeTO snake in battleSnakes)
        {
            if (snakes.ContainsKey(snake.snakeId))
            {
                var minimapTile = snakes[snake.snakeId];

                if (snake.heroes != null && snake.heroes.Count > 0 &&
                    battleRepositoryFactory.heroService.IsHeroInvisible(snake.heroes[0]))
                {
                    minimapTile.ApplySpecialColor(GameConfigConstants.WhiteColor, 0);
                    minimapTile.isInvisible = true;
                }
                else if (minimapTile.isInvisible)
                {
                    var relation = battleContext.viewCreatingService.GetHeroRelation(
                                                               battleContext.battleModel.battle.progress.teams,
                                                               battleContext.battleView,
                                                               snake.mappedPlayerId);
                    Color color = ViewCreatingHelper.GetHealtBarRelationColor(relation);
                    minimapTile.ApplySpecialColor(color);
                    minimapTile.isInvisible = false;
                }

                snakes[snake.snakeId].transform.localPosition = snake.snakePosition.GetVector() * tileSize;

            }
        }

    }


    private void SyncBoxes(List<SpawnedBoxTO> boxesTO)
    {
        var tileSize = 8;
        HashSet<int> boxesIds = new HashSet<int>();

        foreach (SpawnedBoxTO boxTO in boxesTO)
        {
            // Only the local player's boxes are tracked; a box whose spawned hero has no template
            // id keeps its id in boxesIds but gets no marker.
            if (localMappedPlayerId == boxTO.mappedPlayerId)
            {
                if (!boxes.ContainsKey(boxTO.id) && boxTO.spawnedHero.heroTemplateId != null)
                {
                    AddBoxTile(boxTO, MinimapTile.Type.HERO_IN_BOX, tileSize);
                }
                boxesIds.Add(boxTO.id);
            }
        }

        HashSet<int> boxesToRemove = new HashSet<int>();

        foreach (var boxId in boxes.Keys)
        {
            if (!boxesIds.Contains(boxId))
            {
                boxesToRemove.Add(boxId);
            }
        }

        foreach (var disposedBoxId in boxesToRemove)
        {
            boxes[disposedBoxId].gameObject.SetActive(false);
            boxes.Remove(disposedBoxId);
        }

    }
}
