using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;
using snake.ITI.common;


namespace snake.gameconfig.items
{
	/// <summary>
	/// Creates an empty _UnknownItemTemplate for polymorphic decoding to fill.
	/// </summary>
	public class _UnknownItemTemplateCreator : protobuf.InstanceCreator
	{
		public _UnknownItemTemplateCreator()
		{}

		public object NewInstance() { return new _UnknownItemTemplate(); }
	}
}
