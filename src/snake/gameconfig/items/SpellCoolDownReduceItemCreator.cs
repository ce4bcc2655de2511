/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty
 * SpellCoolDownReduceItem.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class SpellCoolDownReduceItemCreator : protobuf.InstanceCreator
	{
		public SpellCoolDownReduceItemCreator()
		{}

		public object NewInstance() { return new SpellCoolDownReduceItem(); }
	}
}
