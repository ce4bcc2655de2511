/// <summary>
/// Called when the battle link is lost and the battle must be joined again.
/// </summary>
public delegate void OnRejoinBattleRequired();
