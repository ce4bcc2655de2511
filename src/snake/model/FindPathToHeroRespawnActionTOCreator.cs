/*
 * Creates a fresh FindPathToHeroRespawnActionTO on every NewInstance call; callers receive it as a
 * plain object.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model
{
    public class FindPathToHeroRespawnActionTOCreator : InstanceCreator
    {
        public FindPathToHeroRespawnActionTOCreator(){}

        public object NewInstance()
        {
            return new FindPathToHeroRespawnActionTO();
        }
	}
}
