/// <summary>
/// Updates a tower's view to its frozen or unfrozen look. Both the tower view and the model hero
/// with the tower's id must exist. The freezing flag and that hero go straight to UpdateTowerView.
/// </summary>
public class FreezeTowerEvent : ActionEvent
{
    private int towerId;
    private int freezeTimeMs;
    private bool freezing;

    public FreezeTowerEvent(int towerId, int freezeTimeMs, bool freezing)
    {
        this.towerId = towerId;
        this.freezeTimeMs = freezeTimeMs;
        this.freezing = freezing;
    }

    public override void DoView()
    {
        var towerView = this.actionEventServiceRepository.battleViewService.GetTowerViewById(battleView, towerId);
        if (towerView == null) return;
        
        var hero = this.battleModel.LookupHeroForViewById(towerId);
        if (hero == null) return;
        
        if(freezing)
            towerView.UpdateTowerView(true, hero);
        else
            towerView.UpdateTowerView(false, hero);
    }
}
