/*
 * Returns a new ToggleSnakeMovementEvent on every NewInstance call, via the InstanceCreator
 * interface.
 */
using snake.gameconfig;
using protobuf;

namespace snake.model.events
{
    public class ToggleSnakeMovementEventCreator : InstanceCreator
    {
        public ToggleSnakeMovementEventCreator(){}

        public object NewInstance()
        {
            return new ToggleSnakeMovementEvent();
        }
	}
}
