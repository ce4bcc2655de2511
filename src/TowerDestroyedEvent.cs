/// <summary>
/// A tower or base was destroyed.
/// </summary>
public class TowerDestroyedEvent : ActionEvent
{
    private readonly int towerId;

    public TowerDestroyedEvent(int towerId)
    {
        this.towerId = towerId;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.RemoveTowerView(battleView, towerId);
    }
}
