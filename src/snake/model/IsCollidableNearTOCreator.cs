/*
 * Makes a new IsCollidableNearTO each time NewInstance is called, so instances are never reused.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IsCollidableNearTOCreator : InstanceCreator
    {
        public IsCollidableNearTOCreator(){}

        public object NewInstance()
        {
            return new IsCollidableNearTO();
        }
	}
}
