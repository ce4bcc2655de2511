/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new HeroItem.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class HeroItemCreator : protobuf.InstanceCreator
	{
		public HeroItemCreator()
		{}

		public object NewInstance() { return new HeroItem(); }
	}
}
