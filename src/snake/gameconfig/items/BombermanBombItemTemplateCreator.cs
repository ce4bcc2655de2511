/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty
 * BombermanBombItemTemplate.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class BombermanBombItemTemplateCreator : protobuf.InstanceCreator
	{
		public BombermanBombItemTemplateCreator()
		{}

		public object NewInstance() { return new BombermanBombItemTemplate(); }
	}
}
