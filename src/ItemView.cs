using snake.gameconfig.items;
using snake.model.items;
using UnityEngine;

/// <summary>
/// View of an item lying on the map, drawn in the order of its height on screen.
/// </summary>
public class ItemView : MonoBehaviour
{
  public SpriteRenderer spriteRenderer;

  public ItemTemplate itemTemplate;
  public ItemTO item;

  public void Init(ViewCreatingService viewCreatingService, BattleModel battleModel, ItemTO item, ItemTemplate itemTemplate, int spectatingMappedPlayerId)
  {
    this.item = item;
    this.itemTemplate = itemTemplate;
  }

  public void Sort(int sortIndex)
  {
    spriteRenderer.sortingOrder = sortIndex;
  }
}
