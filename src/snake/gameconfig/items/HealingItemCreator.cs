/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty HealingItem.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class HealingItemCreator : protobuf.InstanceCreator
	{
		public HealingItemCreator()
		{}

		public object NewInstance() { return new HealingItem(); }
	}
}
