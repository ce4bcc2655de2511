/*
 * Returns a new, empty MinionItem each time it is asked through InstanceCreator.
 */
namespace snake.gameconfig.items {
    public class MinionItemCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new MinionItem();
		}

	}
}
