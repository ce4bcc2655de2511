using protobuf;
using Google.Protobuf;
using snake.gameconfig;
using stork.time;

namespace snake.model
{
    /// <summary>
    /// Factory for IsEnemyNearConditionTO; each call returns a new, unshared instance.
    /// </summary>
    public class IsEnemyNearConditionTOCreator : InstanceCreator
    {
        public IsEnemyNearConditionTOCreator(){}

        public object NewInstance()
        {
            return new IsEnemyNearConditionTO();
        }
	}
}
