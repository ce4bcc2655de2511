/// <summary>
/// A tile was added to the progress.
/// </summary>
public class NewTileEvent : ActionEvent
{
    private readonly snake.model.tiles.TileTO tile;

    public NewTileEvent(snake.model.tiles.TileTO tile)
    {
        this.tile = tile;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.CreateTileView(tile, battleView, battleModel);
    }
}
