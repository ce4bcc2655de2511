/*
 * Builds a new NotConditionTO on each NewInstance call and returns it as object.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class NotConditionTOCreator : InstanceCreator
    {
        public NotConditionTOCreator(){}

        public object NewInstance()
        {
            return new NotConditionTO();
        }
	}
}
