/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty
 * FreezeTemplateItem.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class FreezeTemplateItemCreator : protobuf.InstanceCreator
	{
		public FreezeTemplateItemCreator()
		{}

		public object NewInstance() { return new FreezeTemplateItem(); }
	}
}
