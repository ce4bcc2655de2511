/*
 * Produces a new _UnknownItemTO on each NewInstance call, exposed through the InstanceCreator
 * interface.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class _UnknownItemTOCreator : InstanceCreator
    {
        public _UnknownItemTOCreator(){}

        public object NewInstance()
        {
            return new _UnknownItemTO();
        }
	}
}
