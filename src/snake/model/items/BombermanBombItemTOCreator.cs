/*
 * Builds a fresh BombermanBombItemTO for each NewInstance call, exposed as object to
 * InstanceCreator callers.
 */
using protobuf;
using Google.Protobuf;
using snake.gameconfig;

namespace snake.model.items
{
    public class BombermanBombItemTOCreator : InstanceCreator
    {
        public BombermanBombItemTOCreator(){}

        public object NewInstance()
        {
            return new BombermanBombItemTO();
        }
	}
}
