/*
 * Indicator for one battle item: it shows the item icon, is never hidden by rule, and follows the
 * item's position.
 */
using UnityEngine;
using snake.model.items;

internal class ItemIndicator : Indicator
{
    private ItemTO item;

    public void Init(ItemTO item, UIHelper uiHelper)
    {
        Init(uiHelper);
        this.item = item;
        SetIcon(IconType.Item);
    }

    public override bool ShouldHide()
    {
        return false;
    }

    public override void UpdatePosition(Camera cam)
    {
        UpdatePosition(item.position.GetVector(), cam);
    }
}
