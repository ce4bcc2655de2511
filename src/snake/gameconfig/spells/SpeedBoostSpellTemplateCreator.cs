/*
 * Builds a new SpeedBoostSpellTemplate through its parameterless constructor, for callers holding
 * only an InstanceCreator.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;

namespace snake.gameconfig.spells
{
  public class SpeedBoostSpellTemplateCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new SpeedBoostSpellTemplate();
      }
  }
}
