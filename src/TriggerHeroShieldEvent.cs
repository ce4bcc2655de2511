/// <summary>
/// A hero's shield went up or down.
/// </summary>
public class TriggerHeroShieldEvent : ActionEvent
{
    private readonly int heroId;
    private readonly bool shieldOn;

    public TriggerHeroShieldEvent(int heroId, bool shieldOn)
    {
        this.heroId = heroId;
        this.shieldOn = shieldOn;
    }

    public override void DoView()
    {
        // The hero's view is found by id in the current battle view.
        Hero3DView heroView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, heroId);
        // With no view, or a view whose own Equals counts it as null, nothing is shown or hidden.
        if (heroView == null || heroView.Equals(null)) return;
        // True shows the shield and false hides it, so one event type covers both changes.
        if (shieldOn)
        {
            heroView.ShowShield();
        }
        else
        {
            heroView.HideShield();
        }
    }
}
