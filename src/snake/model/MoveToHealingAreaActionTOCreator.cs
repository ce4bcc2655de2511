/*
 * Hands back a fresh MoveToHealingAreaActionTO for each NewInstance call, typed as object for
 * callers.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class MoveToHealingAreaActionTOCreator : InstanceCreator
    {
        public MoveToHealingAreaActionTOCreator(){}

        public object NewInstance()
        {
            return new MoveToHealingAreaActionTO();
        }
	}
}
