/*
 * Constructs a fresh IsTargetReachedTO on each NewInstance call, exposed as object via
 * InstanceCreator.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IsTargetReachedTOCreator : InstanceCreator
    {
        public IsTargetReachedTOCreator(){}

        public object NewInstance()
        {
            return new IsTargetReachedTO();
        }
	}
}
