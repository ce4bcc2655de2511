/*
 * Creates a fresh ShieldItemTO per NewInstance call through the InstanceCreator interface.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class ShieldItemTOCreator : InstanceCreator
    {
        public ShieldItemTOCreator(){}

        public object NewInstance()
        {
            return new ShieldItemTO();
        }
	}
}
