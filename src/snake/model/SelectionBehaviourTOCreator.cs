/*
 * Creates a new SelectionBehaviourTO on each NewInstance call and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SelectionBehaviourTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SelectionBehaviourTO();
		}
	}

}
