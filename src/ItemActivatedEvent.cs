/*
 * Creates the view for an activated item from its transfer object, through the battle view
 * service.
 */
using snake.model.items;
using UnityEngine;

public class ItemActivatedEvent : ActionEvent
{
    private ItemTO itemTO;

    public ItemActivatedEvent(ItemTO itemTO)
    {
        this.itemTO = itemTO;
    }

    public override void DoView()
    {
        this.actionEventServiceRepository.battleViewService.CreateItemView(itemTO, battleView);
    }
}
