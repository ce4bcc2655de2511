using UnityEngine;

/// <summary>
/// Marks a player's spawn point on the map in the colour of the player's relation to the
/// spectated player.
/// </summary>
public class PlayerSpawnPointView : MonoBehaviour
{
  public SpriteRenderer spriteRenderer;

  public ViewPlayerRelation relation { get; private set; }

  public void Init(ViewPlayerRelation relation)
  {
    this.relation = relation;
    spriteRenderer.color = ViewCreatingHelper.GetOutlineRelationColor(relation);
  }
}
