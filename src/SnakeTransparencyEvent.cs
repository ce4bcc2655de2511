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
        // The view part is a later issue.
    }
}
