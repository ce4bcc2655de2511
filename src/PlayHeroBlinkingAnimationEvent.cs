/*
 * Plays a blinking animation for durationMS on one hero of a snake. It gets or creates the snake's
 * view and leaves the hero lookup and the timing to HeroViewService.
 */
using snake.gameconfig;

public class PlayHeroBlinkingAnimationEvent : ActionEvent
{
    private int heroId;
    private int snakeId;
    private int durationMS;

    public PlayHeroBlinkingAnimationEvent(int heroId, int snakeId, int durationMS)
    {
        this.heroId = heroId;
        this.snakeId = snakeId;
        this.durationMS = durationMS;
    }

    public override void DoView()
    {
        HeroViewService heroViewService = actionEventServiceRepository.heroViewService;
        Snake3DView snake3DView = battleView.GetOrCreateSnake3DView(snakeId);
        heroViewService.PlayBlinkingAnimation(snake3DView, heroId, durationMS);
    }
}
