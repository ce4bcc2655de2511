/*
 * Creates one new InverterBehaviourTO per NewInstance call, handed back as an untyped object.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class InverterBehaviourTOCreator : InstanceCreator
    {
        public InverterBehaviourTOCreator(){}

        public object NewInstance()
        {
            return new InverterBehaviourTO();
        }
	}
}
