/*
 * Returns a newly constructed FindPathToItemActionTO from each NewInstance call, exposed through
 * the InstanceCreator interface.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class FindPathToItemActionTOCreator : InstanceCreator
    {
        public FindPathToItemActionTOCreator(){}

        public object NewInstance()
        {
            return new FindPathToItemActionTO();
        }
	}
}
