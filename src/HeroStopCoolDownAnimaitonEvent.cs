/// <summary>
/// Stops the cooldown animation on a hero's view when that view exists, and calls DoNext in either
/// case.
/// </summary>
public class HeroStopCoolDownAnimaitonEvent : ActionEvent
{
    private int heroId;

    public HeroStopCoolDownAnimaitonEvent(int targetHeroId)
    {
        this.heroId = targetHeroId;
    }

    public override void DoView()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        var hero3DView = viewService.GetHero3DViewById(battleView, heroId);
        if (hero3DView != null)
        {
            hero3DView.StopCoolDownAnimation();
        }
        this.DoNext();
    }
}
