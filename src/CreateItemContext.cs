using snake.model;

/// <summary>
/// What an item template needs to create an item: the progress and the action pool
/// for the item's scheduled actions.
/// </summary>
public interface CreateItemContext
{
	BattleOngoingTO GetProgress();

	ActionPoolRepository GetActionPoolRepository();
}
