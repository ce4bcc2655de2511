/*
 * Creates a new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO on each NewInstance call
 * and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO();
		}
	}

}
