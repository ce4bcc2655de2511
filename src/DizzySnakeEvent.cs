/// <summary>
/// Plays the dizzy animation on a snake's hero views through the battle view service. It stops
/// early when the snake view, the model snake or its leader is missing; the Equals(null) test also
/// catches a destroyed Unity object that is still referenced. The leader's invisibility decides
/// which hero views are skipped.
/// </summary>
public class DizzySnakeEvent : ActionEvent
{
    private int snakeId;
    
    public DizzySnakeEvent(int snakeId)
    {
        this.snakeId = snakeId;
    }
    
    public override void DoView()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        var snake3DView = viewService.GetSnake3DView(battleView, snakeId);
        if (snake3DView == null || snake3DView.Equals(null)) return;

        var snakeModel = this.battleModel.LookupSnakeForViewById(snakeId);
        if (snakeModel == null) return;
        
        var leaderOfSnake = snakeModel.GetSnakeLeader();
        if (leaderOfSnake == null) return;
        
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            //while the snake is invisible, only the local player's hero views play the dizzy animation
            if (leaderOfSnake.IsInvisible() && !hero.IsLocalPlayerView()) continue;
            viewService.DizzyHero(battleView, hero);
        }
    }
}
