/*
 * Creates a new RandomSelectorBehaviourTO on each NewInstance call and returns it as an object.
 */
using Google.Protobuf;
using protobuf;

namespace snake.model {
	public class RandomSelectorBehaviourTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new RandomSelectorBehaviourTO();
		}
	}

}
