/*
 * Creates a new SequencialAlwaysBehaviourTO on each NewInstance call and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class SequencialAlwaysBehaviourTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new SequencialAlwaysBehaviourTO();
		}
	}

}
