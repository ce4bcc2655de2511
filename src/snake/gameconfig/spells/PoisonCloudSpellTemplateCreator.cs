/*
 * Builds a new PoisonCloudSpellTemplate through its parameterless constructor, for callers holding
 * only an InstanceCreator.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;

namespace snake.gameconfig.spells
{
  public class PoisonCloudSpellTemplateCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new PoisonCloudSpellTemplate();
      }
  }
}
