/*
 * Creates a new SnakeDizzyConditionTO on each NewInstance call and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SnakeDizzyConditionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SnakeDizzyConditionTO();
		}
	}

}
