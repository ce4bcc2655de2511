/// <summary>
/// A flame tile warns before it burns.
/// </summary>
public class ShowFlameWarning : ActionEvent
{
    private readonly snake.model.tiles.TileTO tile;

    public ShowFlameWarning(snake.model.tiles.TileTO tile)
    {
        this.tile = tile;
    }

    public override void DoView()
    {
        // The view part is a later issue.
    }
}
