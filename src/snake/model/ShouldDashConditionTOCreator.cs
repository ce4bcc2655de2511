/*
 * Creates a new ShouldDashConditionTO on each NewInstance call and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class ShouldDashConditionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new ShouldDashConditionTO();
		}
	}

}
