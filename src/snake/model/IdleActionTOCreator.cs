/*
 * Returns a brand-new IdleActionTO for each NewInstance call via the InstanceCreator interface.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IdleActionTOCreator : InstanceCreator
    {
        public IdleActionTOCreator(){}

        public object NewInstance()
        {
            return new IdleActionTO();
        }
	}
}
