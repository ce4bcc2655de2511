/// <summary>
/// A hero box was spawned for a player.
/// </summary>
public class SpawnBoxEvent : ActionEvent
{
    private readonly snake.model.SpawnedBoxTO box;

    public SpawnBoxEvent(snake.model.SpawnedBoxTO box)
    {
        this.box = box;
    }

    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.AddBoxView(battleModel, battleView, box);
    }
}
