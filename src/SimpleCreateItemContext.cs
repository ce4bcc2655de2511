/*
 * Provides item creation with the battle progress, config handler and action pool given to its
 * constructor, and each getter returns the stored reference unchanged.
 */
using common;
using snake.model;

public class SimpleCreateItemContext : CreateItemContext
{
	public readonly BattleOngoingTO progress;

	public readonly BattleConfigHandler battleConfigHandler;

	public readonly ActionPoolRepository actionPoolRepository;
	
	public SimpleCreateItemContext(
		BattleOngoingTO progress,
		BattleConfigHandler battleConfigHandler,
		ActionPoolRepository actionPoolRepository)
	{
		this.progress = progress;
		this.battleConfigHandler = battleConfigHandler;
		this.actionPoolRepository = actionPoolRepository;
	}

	#region CreateItemContext implementation

	public BattleOngoingTO GetProgress ()
	{
		return this.progress;
	}

	public BattleConfigHandler GetBattleConfigHandler ()
	{
		return this.battleConfigHandler;
	}

	public ActionPoolRepository GetActionPoolRepository ()
	{
		return this.actionPoolRepository;
	}

	#endregion
}
