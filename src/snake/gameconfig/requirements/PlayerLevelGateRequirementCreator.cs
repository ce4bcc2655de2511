/*
 * Creates a new, empty PlayerLevelGateRequirement through InstanceCreator on each call.
 */
using protobuf;

namespace snake.gameconfig.requirements
{
	public class PlayerLevelGateRequirementCreator : InstanceCreator
	{
		public object NewInstance()
		{
			return new PlayerLevelGateRequirement();
		}
	}
}
