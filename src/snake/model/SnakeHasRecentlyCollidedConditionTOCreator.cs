/*
 * Creates a new SnakeHasRecentlyCollidedConditionTO on each NewInstance call and returns it as an
 * object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SnakeHasRecentlyCollidedConditionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SnakeHasRecentlyCollidedConditionTO();
		}
	}

}
