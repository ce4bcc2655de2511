/*
 * Returns a new, empty InvisibleSnakeSpellTemplate on every NewInstance call.
 */
namespace snake.gameconfig.spells {
    public class InvisibleSnakeSpellTemplateCreator : protobuf.InstanceCreator {
		public object NewInstance() {
			return new InvisibleSnakeSpellTemplate();
		}
	}
}
