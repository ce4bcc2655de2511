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
        TileView tileView;
        // A tile id with no entry, or an entry holding null, is skipped; otherwise the existing
        // view is initialised again with the new tile state.
        if (battleView.tileViews.TryGetValue(tile.id, out tileView) && tileView != null)
        {
            tileView.Init(battleView, tile);
        }
    }
}
