using common.unity;
using snake.model.tiles;
using UnityEngine;

/// <summary>
/// View of a tile on the map (e.g. a trap): shown armed while the model's tile is valid and its
/// next active tick has come; its animation follows the battle time multiplier.
/// </summary>
public class TileView : MonoBehaviour
{
  public GameObject activeLook;
  public Animator animator;

  public TileTO tile;
  private BattleView battleView;
  private BattleTimeMultiplier battleTimeMultiplier;
  private BattleConfigHandler battleConfigHandler;
  private PrefabPool prefabPool;
  private ViewCreatingService viewCreatingService;
  private BattleModel battleModel;

  public void InitDependencies(BattleTimeMultiplier battleTimeMultiplier, BattleConfigHandler battleConfigHandler, PrefabPool prefabPool, ViewCreatingService viewCreatingService, BattleModel battleModel)
  {
    this.battleTimeMultiplier = battleTimeMultiplier;
    this.battleConfigHandler = battleConfigHandler;
    this.prefabPool = prefabPool;
    this.viewCreatingService = viewCreatingService;
    this.battleModel = battleModel;
  }

  public void Init(BattleView battleView, TileTO tile)
  {
    this.battleView = battleView;
    this.tile = tile;
    UpdateActiveLook();
  }

  private void UpdateActiveLook()
  {
    activeLook.SetActive(tile.isValid && battleModel.GetCurrentTickNum() >= tile.nextActiveTick);
  }

  private void Update()
  {
    if (tile != null)
    {
      UpdateActiveLook();
      if (animator != null)
      {
        animator.speed = battleTimeMultiplier.GetTimeMultiplier();
      }
    }
  }
}
