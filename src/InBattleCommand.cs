/// <summary>
/// A battle command sent while the battle runs (events, kills, end, acknowledgements).
/// </summary>
public abstract class InBattleCommand : AbstractBattleCommand
{
}
