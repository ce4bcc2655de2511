/*
 * Supplies a fresh IsClosestEnemyWeakerConditionTO on every NewInstance call, returned as object
 * for InstanceCreator consumers.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IsClosestEnemyWeakerConditionTOCreator : InstanceCreator
    {
        public IsClosestEnemyWeakerConditionTOCreator(){}

        public object NewInstance()
        {
            return new IsClosestEnemyWeakerConditionTO();
        }
	}
}
