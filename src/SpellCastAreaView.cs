using UnityEngine;

/// <summary>
/// The area a hero's aimed spell will land in, shown while the player drags the spell button: the
/// drag direction and its length (factor of the aim range) place the target around the hero.
/// </summary>
public class SpellCastAreaView : MonoBehaviour
{
  public float range = 5f;
  public GameObject target;

  public bool isVisible { get; private set; }
  public bool isSpellSuccess { get; private set; }

  public string htmlColor { get; private set; }

  public void SetColor(string htmlColor)
  {
    this.htmlColor = htmlColor;
  }

  public void Show()
  {
    isVisible = true;
    gameObject.SetActive(true);
    SetTarget(Vector2.zero, 0f);
  }

  public void Hide()
  {
    isVisible = false;
    gameObject.SetActive(false);
  }

  /// <summary>
  /// A factor above 1 is held at the edge of the range.
  /// </summary>
  public void SetTarget(Vector2 direction, float factor)
  {
    target.transform.localPosition = direction.normalized * range * Mathf.Min(factor, 1f);
  }

  public Vector2 GetTargetWorldPosition()
  {
    return target.transform.position;
  }

  public void SetSpellSuccessDisplay(bool success)
  {
    isSpellSuccess = success;
  }
}
