/*
 * Implements protobuf.InstanceCreator; each NewInstance call returns a new, empty
 * _UnknownItemTemplate.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class _UnknownItemTemplateCreator : protobuf.InstanceCreator
	{
		public _UnknownItemTemplateCreator()
		{}

		public object NewInstance() { return new _UnknownItemTemplate(); }
	}
}
