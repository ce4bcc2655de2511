/// <summary>
/// A snake's dash spell became available or unavailable.
/// </summary>
public class SnakeDashReadyEvent : ActionEvent
{
    private readonly int snakeId;
    private readonly bool spellAvailable;

    public SnakeDashReadyEvent(int snakeId, bool spellAvailable)
    {
        this.snakeId = snakeId;
        this.spellAvailable = spellAvailable;
    }

    public override void DoView()
    {
        // The view part is a later issue.
    }
}
