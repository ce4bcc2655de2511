/*
 * A minimap marker component that tints and scales its child Image according to the marker type.
 * InitDependencies only stores the sprite pool and UI helper. Init must run before SetSprite or
 * ApplySpecialColor, because Init looks up the child Image they write to.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinimapTile : MonoBehaviour
{

    /// <summary>
    /// OBSTACLE is set to 3 and the following values continue from it, so SNAKE is 4, up to
    /// FLAME_TILE at 8.
    /// </summary>
    public enum Type
    {
        SPAWN_POINT = 0,
        TOWER = 1,
        OBSTACLE = 3,
        SNAKE,
        HERO_IN_BOX,
        BOSS,
        ITEM,
        FLAME_TILE,
    }

    private SpritesheetPool spritesheetPool;
    private UIHelper uiHelper;
    public bool isInvisible = false;

    private Image icon;

    public void InitDependencies(SpritesheetPool spritesheetPool, UIHelper uiHelper)
    {
        this.spritesheetPool = spritesheetPool;
        this.uiHelper = uiHelper;
    }

    public void Init(Type type, int tileSize, string spriteName = null)
    {
        Init(type, tileSize, tileSize, spriteName);
    }

    public void Init(Type type, int tileSizeX, int tileSizeY, string spriteName = null)
    {
        icon = GetComponentInChildren<Image>();
        Color color = icon.color;

        // Types with no case here, such as SNAKE, keep the Image's current color.
        switch (type)
        {
            case Type.SPAWN_POINT:
                color = Color.yellow;
                color.a = 0.5f;
                break;
            case Type.TOWER:
                color = Color.yellow;
                color.a = 0.5f;
                break;
            case Type.OBSTACLE:
                color = Color.blue;
                color.a = 0.5f;
                break;
            case Type.HERO_IN_BOX:
                color = Color.magenta;
                break;
            case Type.BOSS:
                color = Color.red;
                break;
            default:
                break;
        }

        icon.color = color;
        // Scales the Image by the tile size on each axis and leaves depth at 1.
        icon.transform.localScale = new Vector3(tileSizeX, tileSizeY, 1);
    }

    public void SetSprite(Sprite sprite)
    {
        // A null sprite leaves the previous sprite in place.
        if (sprite != null)
        {
            icon.sprite = sprite;
        }
    }

    public void ApplySpecialColor(string colorHex, float alpha = 1.0f)
    {
        icon.color = ColorX.FromHexWithAlpha(colorHex, alpha);
    }

    public void ApplySpecialColor(Color color)
    {
        icon.color = color;
    }

}
