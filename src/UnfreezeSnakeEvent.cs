/// <summary>
/// A snake's freeze ended.
/// </summary>
public class UnfreezeSnakeEvent : ActionEvent
{
    private readonly int snakeId;
    /// <summary>
    /// Handed unchanged to UnfreezeHero for every hero of the snake.
    /// </summary>
    private readonly bool movable;

    public UnfreezeSnakeEvent(int snakeId, bool movable)
    {
        this.snakeId = snakeId;
        this.movable = movable;
    }

    public override void DoView()
    {
        var viewService = actionEventServiceRepository.battleViewService;
        var snake3DView = viewService.GetSnake3DView(battleView, snakeId);
        // A snake with no 3D view in this battle view is skipped, and no hero is touched.
        if (snake3DView == null) return;
        // Each hero view is unfrozen separately.
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            viewService.UnfreezeHero(battleView, hero, movable);
        }
    }
}
