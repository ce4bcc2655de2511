/*
 * Gives back a fresh IsCurrentDirectionFreeTO from each NewInstance call under the InstanceCreator
 * contract.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IsCurrentDirectionFreeTOCreator : InstanceCreator
    {
        public IsCurrentDirectionFreeTOCreator(){}

        public object NewInstance()
        {
            return new IsCurrentDirectionFreeTO();
        }
	}
}
