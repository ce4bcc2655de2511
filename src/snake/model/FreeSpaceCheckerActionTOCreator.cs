/*
 * Yields a fresh FreeSpaceCheckerActionTO from every NewInstance call; the caller must cast the
 * returned object.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class FreeSpaceCheckerActionTOCreator : InstanceCreator
    {
        public FreeSpaceCheckerActionTOCreator(){}

        public object NewInstance()
        {
            return new FreeSpaceCheckerActionTO();
        }
	}
}
