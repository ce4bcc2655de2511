/// <summary>
/// How a battle view's owner stands to the local player: it picks colours, health bars and
/// minimap markers.
/// </summary>
public enum ViewPlayerRelation
{
	None,
	Enemy,
	SameTeam,
	Myself
}
