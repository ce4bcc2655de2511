public enum ViewPlayerRelation
{
	None,
	Myself,
	SameTeam,
	Enemy
}
