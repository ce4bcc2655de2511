/*
 * Creates a new FreezeItemTO on each NewInstance call under the InstanceCreator contract.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class FreezeItemTOCreator : InstanceCreator
    {
        public FreezeItemTOCreator(){}

        public object NewInstance()
        {
            return new FreezeItemTO();
        }
	}
}
