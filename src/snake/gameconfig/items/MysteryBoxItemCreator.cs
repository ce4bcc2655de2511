/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty MysteryBoxItem.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class MysteryBoxItemCreator : protobuf.InstanceCreator
	{
		public MysteryBoxItemCreator()
		{}

		public object NewInstance() { return new MysteryBoxItem(); }
	}
}
