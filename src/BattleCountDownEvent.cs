/// <summary>
/// Shows the battle time-up notice through the battle UI service.
/// </summary>
public class BattleCountDownEvent : ActionEvent
{
    public BattleCountDownEvent()
    {
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleUIService.ShowBattleTimeUp();
    }
}
