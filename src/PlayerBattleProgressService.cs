/// <summary>
/// The player's map and battle mode progress. Minimal for now: only what GlobalContext makes it
/// with; the rules themselves are still to be written.
/// </summary>
public class PlayerBattleProgressService
{
}
