/*
 * NewInstance returns a fresh DashSpellTemplate from its parameterless constructor every call.
 */
using protobuf;

namespace snake.gameconfig.spells {
	public class DashSpellTemplateCreator : InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.DashSpellTemplate();
		}
	}
}
