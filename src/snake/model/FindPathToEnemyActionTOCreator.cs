/*
 * Hands out a new FindPathToEnemyActionTO per NewInstance call, typed as object to satisfy
 * InstanceCreator.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class FindPathToEnemyActionTOCreator : InstanceCreator
    {
        public FindPathToEnemyActionTOCreator(){}

        public object NewInstance()
        {
            return new FindPathToEnemyActionTO();
        }
	}
}
