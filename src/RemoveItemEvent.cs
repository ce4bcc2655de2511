/// <summary>
/// Removes an item's view from the battle and also removes its indicator from the battle UI.
/// </summary>
public class RemoveItemEvent : ActionEvent
{
    private int itemId;

    public RemoveItemEvent(int itemId)
    {
        this.itemId = itemId;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.RemoveItemView(itemId, battleView);
        actionEventServiceRepository.battleUIService.RemoveItemIndicator(itemId);
    }
}
