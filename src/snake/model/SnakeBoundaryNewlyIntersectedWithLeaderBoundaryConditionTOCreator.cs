/*
 * Creates a new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO on each NewInstance
 * call and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO();
		}
	}

}
