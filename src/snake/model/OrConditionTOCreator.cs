/*
 * Returns a freshly constructed OrConditionTO as object on every NewInstance call, through
 * InstanceCreator.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class OrConditionTOCreator : InstanceCreator
    {
        public OrConditionTOCreator(){}

        public object NewInstance()
        {
            return new OrConditionTO();
        }
	}
}
