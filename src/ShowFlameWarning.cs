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
        // The warning is the tile's effect, shown where the tile lies (bounds in thousandths of a
        // world unit).
        var position = new UnityEngine.Vector2(tile.bound.x / 1000f, tile.bound.y / 1000f);
        actionEventServiceRepository.vfxService.SpawnBattleParticleEffect("FlameWarning", position, battleView);
    }
}
