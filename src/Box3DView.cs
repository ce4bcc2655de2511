/*
 * A box view built on BaseHero3DView. It sets its sprite's sort order and transparency and can
 * take a shadow copied from a HeroRig.
 */
using snake.model;
using UnityEngine;

public class Box3DView : BaseHero3DView
{
  [SerializeField] private SpriteRenderer spriteRenderer;
  [SerializeField] private GameObject heroShadow;
  public SpawnedBoxTO box;

  private const float notAvailableAlpha = 0.5f;
  private const float availableAlpha = 1f;

  /// <summary>
  /// Every box starts fully opaque when Unity starts it.
  /// </summary>
  private void Start()
  {
    SetReadyToUse(true);
  }

  public void Sort(int y)
  {
    spriteRenderer.sortingOrder = y;
  }

  /// <summary>
  /// Does nothing unless the rig has a live shadow. Then any existing shadow is destroyed, a copy
  /// of the rig's shadow is centred under this box, and the rig's own shadow is hidden.
  /// </summary>
  public void InitShadow(HeroRig heroRig)
  {
    if (heroRig != null && heroRig.shadow != null && !heroRig.shadow.Equals(null))
    {
      if (heroShadow != null && !heroShadow.Equals(null))
      {
        Destroy(heroShadow);
      }
      
      heroShadow = Instantiate(heroRig.shadow, Vector3.zero, Quaternion.identity);
      heroShadow.transform.SetParent(transform);
      heroShadow.transform.localPosition = Vector3.zero;
      heroRig.shadow.SetActive(false);
    }
  }

  /// <summary>
  /// Only alpha changes, to 1 when ready and 0.5 when not; the sprite's RGB tint is kept.
  /// </summary>
  public void SetReadyToUse(bool readyToUse)
  {
    Color c = spriteRenderer.color;
    c.a = readyToUse ? availableAlpha : notAvailableAlpha;
    spriteRenderer.color = c;
  }
}
