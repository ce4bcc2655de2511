/*
 * Returns a newly created MobaActionTO from each NewInstance call, exposed as an object.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class MobaActionTOCreator : InstanceCreator
    {
        public MobaActionTOCreator(){}

        public object NewInstance()
        {
            return new MobaActionTO();
        }
	}
}
