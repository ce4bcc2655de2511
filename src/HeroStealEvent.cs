/// <summary>
/// Passes the hero id and fromSnakeId, together with the model and the view, to StealHero on the
/// battle view service; no DoNext call follows.
/// </summary>
public class HeroStealEvent : ActionEvent
{
    private int heroId;
    private int fromSnakeId;

    public HeroStealEvent(int heroId, int fromSnakeId)
    {
        this.heroId = heroId;
        this.fromSnakeId = fromSnakeId;
    }

    public override void DoView()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        viewService.StealHero(battleModel, battleView, this.heroId, this.fromSnakeId);
    }
}
