/*
 * Returns a new MysteryBoxItemTO on each NewInstance call, typed as object via InstanceCreator.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class MysteryBoxItemTOCreator : InstanceCreator
    {
        public MysteryBoxItemTOCreator(){}

        public object NewInstance()
        {
            return new MysteryBoxItemTO();
        }
	}
}
