/*
 * Builds a new FindRandomPathActionTO per call to NewInstance, so callers never share one
 * instance.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class FindRandomPathActionTOCreator : InstanceCreator
    {
        public FindRandomPathActionTOCreator(){}

        public object NewInstance()
        {
            return new FindRandomPathActionTO();
        }
	}
}
