/*
 * Builds a new RollAndBounceSpellTemplate through its parameterless constructor, for callers
 * holding only an InstanceCreator.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;

namespace snake.gameconfig.spells
{
  public class RollAndBounceSpellTemplateCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new RollAndBounceSpellTemplate();
      }
  }
}
