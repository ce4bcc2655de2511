/*
 * Returns a freshly built IsEnemyTowerNearbyConditionTO from each NewInstance call, through the
 * InstanceCreator interface.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class IsEnemyTowerNearbyConditionTOCreator : InstanceCreator
    {
        public IsEnemyTowerNearbyConditionTOCreator(){}

        public object NewInstance()
        {
            return new IsEnemyTowerNearbyConditionTO();
        }
	}
}
