/*
 * Hands out a new SpellCoolDownReduceItemTO from every NewInstance call, returned as an untyped
 * object.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class SpellCoolDownReduceItemTOCreator : InstanceCreator
    {
        public SpellCoolDownReduceItemTOCreator(){}

        public object NewInstance()
        {
            return new SpellCoolDownReduceItemTO();
        }
	}
}
