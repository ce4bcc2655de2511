using UnityEngine;

/// <summary>
/// An effect tinted after the relation of its owner to the spectated player.
/// </summary>
public class TintVFXView : MonoBehaviour
{
  public ViewPlayerRelation relation { get; private set; }
  public Color tint { get; private set; }

  public void UpdateTint(ViewPlayerRelation viewRelation)
  {
    relation = viewRelation;
    tint = ViewCreatingHelper.GetPlayerColorWithoutSelf(viewRelation);
    foreach (SpriteRenderer spriteRenderer in GetComponentsInChildren<SpriteRenderer>())
    {
      spriteRenderer.color = tint;
    }
  }

  public void UpdateScale(float scaleX, float scaleY)
  {
    transform.localScale = new Vector3(scaleX, scaleY, 1f);
  }
}
