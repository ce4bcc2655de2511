/// <summary>
/// A snake's dizziness ended.
/// </summary>
public class UnDizzySnakeEvent : ActionEvent
{
    private readonly int snakeId;

    public UnDizzySnakeEvent(int snakeId)
    {
        this.snakeId = snakeId;
    }

    public override void DoView()
    {
        // The view part is a later issue.
    }
}
