using protobuf;
using Google.Protobuf;
using snake.gameconfig;
using stork.time;

namespace snake.model
{
    /// <summary>
    /// Factory for IsClosestEnemyWeakerConditionTO; each call returns a new, unshared instance.
    /// </summary>
    public class IsClosestEnemyWeakerConditionTOCreator : InstanceCreator
    {
        public IsClosestEnemyWeakerConditionTOCreator(){}

        public object NewInstance()
        {
            return new IsClosestEnemyWeakerConditionTO();
        }
	}
}
