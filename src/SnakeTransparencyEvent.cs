/// <summary>
/// A snake turned (semi-)transparent or back.
/// </summary>
public class SnakeTransparencyEvent : ActionEvent
{
    private readonly int snakeId;
    private readonly snake.model.TransparencyLevel transparencyLevel;

    public SnakeTransparencyEvent(int snakeId, snake.model.TransparencyLevel transparencyLevel)
    {
        this.snakeId = snakeId;
        this.transparencyLevel = transparencyLevel;
    }

    public override void DoView()
    {
        // The snake's view is looked up in the current battle view; a snake with no view ends the
        // event unchanged.
        var snake3DView = actionEventServiceRepository.battleViewService.GetSnake3DView(battleView, snakeId);
        if (snake3DView == null) return;
        // Each hero view of the snake gets the same level, so the whole snake changes at once.
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            hero.SetTransparency(transparencyLevel);
        }
    }
}
