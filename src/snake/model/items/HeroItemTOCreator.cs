/*
 * Constructs a new HeroItemTO per NewInstance call, handed back through InstanceCreator.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class HeroItemTOCreator : InstanceCreator
    {
        public HeroItemTOCreator(){}

        public object NewInstance()
        {
            return new HeroItemTO();
        }
	}
}
