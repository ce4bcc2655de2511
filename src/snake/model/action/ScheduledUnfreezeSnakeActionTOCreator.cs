/*
 * Returns a new, empty ScheduledUnfreezeSnakeActionTO on every NewInstance call.
 */
namespace snake.model.action {
    public class ScheduledUnfreezeSnakeActionTOCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new ScheduledUnfreezeSnakeActionTO();
		}
	}
}
