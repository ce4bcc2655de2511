/*
 * Keeps a UI marker on the screen edge for a world target that lies outside the camera view.
 * Subclasses supply the target position and the hide rule through the abstract
 * UpdatePosition(Camera) and ShouldHide, and forward to the protected UpdatePosition. That method
 * hides the marker when ShouldHide is true or the target is on screen. Otherwise it clamps the
 * marker to the viewport edge, turns the pointer and shows it. Init must run before either
 * UpdatePosition or SetIcon, because it fetches the RectTransform and the IndicatorParameters they
 * use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public abstract class Indicator : MonoBehaviour
{
    private UIHelper uiHelper;
    protected RectTransform m_RectTransform;
    private IndicatorParameters parameters;
    private Dictionary<IconType, string> pointerColors;
    private Dictionary<IconType, string> spriteNames;

    /// <summary>
    /// Both lookup tables are built per instance; IconType.None has no entry in either, so
    /// SetIcon(None) leaves the sprite unchanged and paints the pointer white. Enemy and boss share
    /// one pointer colour string.
    /// </summary>
    protected Indicator()
    {
        pointerColors = new Dictionary<IconType, string>
        {
          {
            IconType.Item,
            "FFBD20FF"
          },
          {
            IconType.AllySnake,
            "2B97E0FF"
          },
          {
            IconType.EnemySnake,
            "B20000FF"
          },
          {
            IconType.Boss,
            "B20000FF"
          }
        };
        spriteNames = new Dictionary<IconType, string>
        {
          {
            IconType.Item,
            "indicator-item"
          },
          {
            IconType.AllySnake,
            "indicator-team"
          },
          {
            IconType.EnemySnake,
            "indicator-enemy"
          },
          {
            IconType.Boss,
            "indicator-boss"
          }
        };
    }

    public void Init(UIHelper uiHelper)
    {
        this.uiHelper = uiHelper;
        m_RectTransform = GetComponent<RectTransform>();
        parameters = GetComponent<IndicatorParameters>();
    }

    public abstract bool ShouldHide();

    public abstract void UpdatePosition(Camera camera);

    protected void UpdatePosition(Vector2 worldPosition, Camera camera)
    {
        // The cast drops the viewport depth, so a target behind the camera is tested on x and y
        // only.
        Vector2 viewportPoint = (Vector2)camera.WorldToViewportPoint(worldPosition);
        if (ShouldHide())
        {
            Hide();
        }
        else if (IsPositionOutOfViewport(viewportPoint))
        {
            m_RectTransform.position = Camera.main.ViewportToScreenPoint(GetConstrainedPosition(viewportPoint));
            // Reads the icon position after the rect was moved on the line above, then subtracts
            // the target position to get the pointer direction.
            Vector2 offset = (Vector2)Camera.main.ScreenToWorldPoint(parameters.icon.transform.position) - worldPosition;
            Vector2 direction = offset.normalized;
            parameters.pointer.up = direction;
            // Half the marker size along the direction; for sizeDelta (100, 100) and direction
            // (-1, 0) this gives (-50, 0), shifting the marker left by half its width.
            Vector2 halfSizeOffset = new Vector2((m_RectTransform.sizeDelta.x * direction.x) * 0.5f, (m_RectTransform.sizeDelta.y * direction.y) * 0.5f);
            m_RectTransform.anchoredPosition = new Vector2(m_RectTransform.anchoredPosition.x + halfSizeOffset.x, m_RectTransform.anchoredPosition.y + halfSizeOffset.y);
            // Resets the icon to upright, so only the pointer carries the rotation.
            parameters.icon.GetComponent<RectTransform>().up = Vector2.up;
            if (!gameObject.activeSelf)
            {
                Show();
            }
        }
        else
        {
            Hide();
        }
    }

    private void Show()
    {
        gameObject.SetActive(true);
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The sprite is looked up in the GameTiles set by the name for this type; a type without a
    /// name keeps its current sprite.
    /// </summary>
    protected void SetIcon(IconType iconType)
    {
        string spriteName;
        if (spriteNames.TryGetValue(iconType, out spriteName))
        {
            uiHelper.SetSpriteImage("GameTiles", spriteName, parameters.icon);
        }
        // White is the default for types without a colour entry; it is applied when TryGetValue
        // finds no key.
        string str;
        if (!pointerColors.TryGetValue(iconType, out str))
        {
            str = ColorX.ToHex(Color.white, false);
        }
        parameters.pointer.GetComponent<Image>().color = ColorX.FromHex(str);
    }

    private Vector2 GetConstrainedPosition(Vector2 pos)
    {
        // Clamps each axis to [0, 1] separately, so an off-corner target lands on the matching
        // screen corner.
        return new Vector2(Mathf.Clamp01(pos.x), Mathf.Clamp01(pos.y));
    }

    private bool IsPositionOutOfViewport(Vector2 pos)
    {
        return pos.x < 0f || pos.x > 1f || pos.y < 0f || pos.y > 1f;
    }

    public enum IconType
    {
        None,
        Item,
        AllySnake,
        EnemySnake,
        Boss
    }
}
