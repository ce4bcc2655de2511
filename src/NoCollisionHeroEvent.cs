/// <summary>
/// Makes a hero's view fade in over durationMS to mark its no-collision period. It gets or creates
/// the snake view first, and does nothing when the hero has no view or the duration is zero or
/// less.
/// </summary>
public class NoCollisionHeroEvent : ActionEvent
{
    private int heroId;
    private int snakeId;
    private int durationMS;

    public NoCollisionHeroEvent(int heroId, int snakeId, int durationMS)
    {
        this.heroId = heroId;
        this.snakeId = snakeId;
        this.durationMS = durationMS;
    }

    public override void DoView()
    {
        Snake3DView snake3DView = battleView.GetOrCreateSnake3DView(snakeId);
        if(snake3DView == null) return;
        
        Hero3DView heroView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, heroId);
        if(heroView != null && durationMS > 0)
        {
            heroView.PlayFadeInAnimation(durationMS);
        }
    }
}
