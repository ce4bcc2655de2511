/// <summary>
/// How the owner of a view stands to the spectated player: the player itself, a team mate or an
/// enemy; None leaves a view's own colours.
/// </summary>
public enum ViewPlayerRelation
{
	None,
	Myself,
	SameTeam,
	Enemy
}
