/*
 * Returns a new, empty InvisibleSnakeSpellTO on every NewInstance call.
 */
namespace snake.model.spells {
	public class InvisibleSnakeSpellTOCreator : protobuf.InstanceCreator
	{
		public object NewInstance ()
		{
			return new InvisibleSnakeSpellTO ();
		}

	}
}
