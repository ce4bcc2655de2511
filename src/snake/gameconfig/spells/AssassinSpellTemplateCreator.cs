/*
 * Creates a fresh, empty AssassinSpellTemplate each time NewInstance is called.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;

namespace snake.gameconfig.spells
{
	public class AssassinSpellTemplateCreator : InstanceCreator
	{
		public object NewInstance()
		{
			return new AssassinSpellTemplate();
		}
	}
}
