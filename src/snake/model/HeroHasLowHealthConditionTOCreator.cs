/*
 * Constructs a new HeroHasLowHealthConditionTO on each NewInstance call, returned as object under
 * InstanceCreator.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class HeroHasLowHealthConditionTOCreator : InstanceCreator
    {
        public HeroHasLowHealthConditionTOCreator(){}

        public object NewInstance()
        {
            return new HeroHasLowHealthConditionTO();
        }
	}
}
