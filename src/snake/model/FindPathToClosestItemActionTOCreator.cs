/*
 * Produces a new, empty FindPathToClosestItemActionTO on each NewInstance call, behind the untyped
 * InstanceCreator interface.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class FindPathToClosestItemActionTOCreator : InstanceCreator
    {
        public FindPathToClosestItemActionTOCreator(){}

        public object NewInstance()
        {
            return new FindPathToClosestItemActionTO();
        }
	}
}
