/*
 * Instantiates a new IsEnemyNearConditionTO on every NewInstance call, typed as object for
 * callers.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IsEnemyNearConditionTOCreator : InstanceCreator
    {
        public IsEnemyNearConditionTOCreator(){}

        public object NewInstance()
        {
            return new IsEnemyNearConditionTO();
        }
	}
}
