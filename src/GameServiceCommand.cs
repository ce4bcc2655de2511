/// <summary>
/// Subclasses report gameservice as their service name unless they override it.
/// </summary>
public abstract class GameServiceCommand : BackEndServiceCommand
{
	public override string ServiceName()
	{
		return "gameservice";
	}
}
