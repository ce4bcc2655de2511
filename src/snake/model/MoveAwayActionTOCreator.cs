/*
 * Creates a new MoveAwayActionTO per NewInstance call and returns it through InstanceCreator.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class MoveAwayActionTOCreator : InstanceCreator
    {
        public MoveAwayActionTOCreator(){}

        public object NewInstance()
        {
            return new MoveAwayActionTO();
        }
	}
}
