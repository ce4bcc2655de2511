/*
 * Creates a new SequencialUntilFailureBehaviourTO on each NewInstance call and returns it as an
 * object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SequencialUntilFailureBehaviourTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SequencialUntilFailureBehaviourTO();
		}
	}

}
