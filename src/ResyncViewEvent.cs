/// <summary>
/// Tells the view that the progress was replaced by a rollback; the view re-reads it.
/// </summary>
public class ResyncViewEvent : ActionEvent
{
    public ResyncViewEvent()
    {
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.ResyncInLightweight(battleModel, battleView);
    }
}
