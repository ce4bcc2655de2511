/*
 * Holds the scene roots and the per-id view lookups for one battle. The constructor creates five
 * empty GameObjects as siblings under the given parent, and other code fills the public
 * dictionaries keyed by int ids. Spectating changes go through UpdateSpectatingMappedPlayerId,
 * which keeps the stored id and the main camera's follow target in step.
 */
using System.Collections.Generic;
using snake.gameconfig;
using UnityEngine;

public class BattleView
{
  public readonly Transform viewRoot;
  public readonly Transform projectilesParent;
  public readonly Transform vfxParent;
  public readonly Transform backgroundParent;
  public readonly Transform itemsParents;
  public readonly MapTemplate mapTemplate;
  public int spectatingMappedPlayerId { get; private set; }
  public bool shouldUpdate;

  public Dictionary<int, Color> playerColors = new Dictionary<int, Color>();
  public Dictionary<int, Snake3DView> snake3DViews = new Dictionary<int, Snake3DView>();
  public Dictionary<int, TowerView> towerViews = new Dictionary<int, TowerView>();
  public Dictionary<int, Box3DView> box3DViews = new Dictionary<int, Box3DView>();
  public Dictionary<int, ProjectileView> projectileViews = new Dictionary<int, ProjectileView>();
  public Dictionary<int, ObstacleView> obstacleViews = new Dictionary<int, ObstacleView>();
  public Dictionary<int, LootView> lootViews = new Dictionary<int, LootView>();
  public Dictionary<int, ItemView> itemsViews = new Dictionary<int, ItemView>();
  public Dictionary<int, TileView> tileViews = new Dictionary<int, TileView>();
  public Dictionary<int, Coroutine> snakeViewCoroutines = new Dictionary<int, Coroutine>();
  public Dictionary<int, GameObject> spawnPoints = new Dictionary<int, GameObject>();

  /// <summary>
  /// Each call adds five new GameObjects directly under parent: Battle View, Projectiles, VFX,
  /// Background and Items. They are not nested in each other, so viewRoot does not contain the
  /// other four.
  /// </summary>
  public BattleView(Transform parent, int spectatingMappedPlayerId)
  {
    this.spectatingMappedPlayerId = spectatingMappedPlayerId;
    shouldUpdate = true;
    viewRoot = CreateGameObject("Battle View", parent);
    projectilesParent = CreateGameObject("Projectiles", parent);
    vfxParent = CreateGameObject("VFX", parent);
    backgroundParent = CreateGameObject("Background", parent);
    itemsParents = CreateGameObject("Items", parent);
  }

  /// <summary>
  /// The new GameObject starts at the scene root and is then moved under parent; callers keep only
  /// its Transform.
  /// </summary>
  private Transform CreateGameObject(string name, Transform parent)
  {
    GameObject go = new GameObject(name);
    go.transform.SetParent(parent);
    return go.transform;
  }

  /// <summary>
  /// Creates at most one Snake3DView per snakeId and caches it. Repeated calls with the same id
  /// return the same instance until that entry is removed from snake3DViews.
  /// </summary>
  public Snake3DView GetOrCreateSnake3DView(int snakeId)
  {
    if (!snake3DViews.ContainsKey(snakeId))
    {
      snake3DViews[snakeId] = new Snake3DView();
    }

    return snake3DViews[snakeId];
  }

  /// <summary>
  /// Needs Camera.main to exist and to carry a FollowTarget component; otherwise the call throws
  /// after the new id has already been stored.
  /// </summary>
  public void UpdateSpectatingMappedPlayerId(int newPlayerId)
  {
    common.FPLogger.Log("change spectatingMappedPlayerId from " + this.spectatingMappedPlayerId + " to " + newPlayerId);
    this.spectatingMappedPlayerId = newPlayerId;
    FollowTarget cameraFollowTarget = Camera.main.gameObject.GetComponent<FollowTarget>();
    cameraFollowTarget.SetMappedPlayerId(spectatingMappedPlayerId);
  }
}
