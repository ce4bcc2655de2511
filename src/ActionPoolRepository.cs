using snake.model;
using snake.model.action;

/// <summary>
/// Schedules actions into the progress, to run on their tick.
/// </summary>
public class ActionPoolRepository
{
	/// <summary>
	/// Adds the action to the actions of the tick, creating that tick's entry when it has none.
	/// </summary>
	public void AddScheduleAction(BattleOngoingTO progress, ScheduledActionTO action, int tickNum)
	{
		ScheduledActionsTO scheduledActions;
		if (!progress.scheduledActions.TryGetValue(tickNum, out scheduledActions))
		{
			scheduledActions = new ScheduledActionsTO();
			scheduledActions.startingTickNum = tickNum;
			progress.scheduledActions[tickNum] = scheduledActions;
		}
		scheduledActions.actions.Add(action);
	}
}
