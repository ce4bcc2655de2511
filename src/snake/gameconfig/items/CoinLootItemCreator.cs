/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty CoinLootItem.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class CoinLootItemCreator : protobuf.InstanceCreator
	{
		public CoinLootItemCreator()
		{}

		public object NewInstance() { return new CoinLootItem(); }
	}
}
