/*
 * Creates a fresh PlayerSimulatorActionTO on every NewInstance call, typed as object for
 * InstanceCreator users.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class PlayerSimulatorActionTOCreator : InstanceCreator
    {
        public PlayerSimulatorActionTOCreator(){}

        public object NewInstance()
        {
            return new PlayerSimulatorActionTO();
        }
	}
}
