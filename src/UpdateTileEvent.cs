/// <summary>
/// A tile's state changed.
/// </summary>
public class UpdateTileEvent : ActionEvent
{
    private readonly snake.model.tiles.TileTO tile;

    public UpdateTileEvent(snake.model.tiles.TileTO tile)
    {
        this.tile = tile;
    }

    public override void DoView()
    {
        // The view part is a later issue.
    }
}
