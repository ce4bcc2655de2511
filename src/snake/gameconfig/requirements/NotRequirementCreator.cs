/*
 * Creates a new, empty NotRequirement through InstanceCreator on each call.
 */
using protobuf;

namespace snake.gameconfig.requirements
{
	public class NotRequirementCreator : InstanceCreator
	{
		public object NewInstance()
		{
			return new NotRequirement();
		}
	}
}
