/*
 * Produces a new IsSnakeSpellActiveConditionTO per NewInstance call; callers get an untyped object
 * to cast.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IsSnakeSpellActiveConditionTOCreator : InstanceCreator
    {
        public IsSnakeSpellActiveConditionTOCreator(){}

        public object NewInstance()
        {
            return new IsSnakeSpellActiveConditionTO();
        }
	}
}
