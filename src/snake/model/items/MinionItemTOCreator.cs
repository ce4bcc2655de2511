/*
 * Returns a new, empty MinionItemTO on every NewInstance call.
 */
namespace snake.model.items {
    public class MinionItemTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new MinionItemTO();
		}
	}
}
