/*
 * Returns a freshly built HealingItemTO from every NewInstance call, typed as object.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class HealingItemTOCreator : InstanceCreator
    {
        public HealingItemTOCreator(){}

        public object NewInstance()
        {
            return new HealingItemTO();
        }
	}
}
