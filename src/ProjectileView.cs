using UnityEngine;

/// <summary>
/// View of a projectile (also used by hit effects): position from the model, scale from its
/// collision size and tint from the shooter's relation to the spectated player.
/// </summary>
public class ProjectileView : MonoBehaviour
{
  public SpriteRenderer spriteRenderer;

  public void UpdatePosition(Vector2 position)
  {
    transform.position = position;
  }

  public void UpdateScale(float scaleX, float scaleY)
  {
    transform.localScale = new Vector3(scaleX, scaleY, 1f);
  }

  public void UpdateProjectileTint(ViewPlayerRelation viewPlayerRelation)
  {
    spriteRenderer.color = ViewCreatingHelper.GetPlayerColorWithoutSelf(viewPlayerRelation);
  }
}
