/*
 * Creates a new SnakeLengthIsLessThanConditionTO on each NewInstance call and returns it as an
 * object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SnakeLengthIsLessThanConditionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SnakeLengthIsLessThanConditionTO();
		}
	}

}
