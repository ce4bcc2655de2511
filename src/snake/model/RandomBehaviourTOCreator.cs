/*
 * Creates a new RandomBehaviourTO on each NewInstance call and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class RandomBehaviourTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new RandomBehaviourTO();
		}
	}

}
