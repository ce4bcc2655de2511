/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty ShieldItem.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class ShieldItemCreator : protobuf.InstanceCreator
	{
		public ShieldItemCreator()
		{}

		public object NewInstance() { return new ShieldItem(); }
	}
}
