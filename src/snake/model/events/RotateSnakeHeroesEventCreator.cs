/*
 * Makes a new RotateSnakeHeroesEvent per NewInstance call, returned as a plain object through
 * InstanceCreator.
 */
using snake.gameconfig;
using protobuf;

namespace snake.model.events
{
    public class RotateSnakeHeroesEventCreator : InstanceCreator
    {
        public RotateSnakeHeroesEventCreator(){}

        public object NewInstance()
        {
            return new RotateSnakeHeroesEvent();
        }
	}
}
