/// <summary>
/// A spawned hero box was taken or removed.
/// </summary>
public class SnakeEatsNPCEvent : ActionEvent
{
    private readonly snake.model.SpawnedBoxTO box;

    public SnakeEatsNPCEvent(snake.model.SpawnedBoxTO box)
    {
        this.box = box;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.RemoveSpawnedBoxView(battleView, box);
    }
}
