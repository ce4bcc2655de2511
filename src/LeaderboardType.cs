/// <summary>
/// The boards of the leaderboard popup; None while no board is shown.
/// </summary>
public enum LeaderboardType
{
	None,
	TopPlayers,
	TopAlliances,
	HallOfFame
}
