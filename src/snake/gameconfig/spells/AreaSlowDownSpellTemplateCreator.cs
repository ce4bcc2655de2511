/*
 * Supplies a new, empty AreaSlowDownSpellTemplate on each NewInstance call through the
 * InstanceCreator interface.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;

namespace snake.gameconfig.spells
{
  public class AreaSlowDownSpellTemplateCreator : InstanceCreator
  {
    public object NewInstance()
    {
      return new AreaSlowDownSpellTemplate();
    }
  }
}
