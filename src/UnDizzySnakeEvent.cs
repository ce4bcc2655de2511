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
        var viewService = actionEventServiceRepository.battleViewService;
        var snake3DView = viewService.GetSnake3DView(battleView, snakeId);
        // When the snake has no 3D view in this battle view, nothing is changed.
        if (snake3DView == null) return;
        // Dizziness is undone per hero, so each hero view of the snake goes through UnDizzyHero.
        foreach (var hero in snake3DView.hero3DView.Values)
        {
            viewService.UnDizzyHero(battleView, hero);
        }
    }
}
