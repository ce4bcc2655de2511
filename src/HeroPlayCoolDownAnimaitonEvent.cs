/// <summary>
/// Starts the cooldown animation on a hero's view when that view exists, and calls DoNext in either
/// case.
/// </summary>
public class HeroPlayCoolDownAnimaitonEvent : ActionEvent
{
    private int heroId;


    public HeroPlayCoolDownAnimaitonEvent(int targetHeroId)
    {
        this.heroId = targetHeroId;
    }

    public override void DoView()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        var hero3DView = viewService.GetHero3DViewById(battleView, heroId);
        if (hero3DView != null)
        {
            hero3DView.PlayCoolDownAnimation();
        }
        this.DoNext();
    }
}
