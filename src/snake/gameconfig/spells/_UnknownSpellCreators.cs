/*
 * Two InstanceCreator implementations, each returning a new empty instance per call: one builds
 * _UnknownSpellTemplate and the other _UnknownSpellStats.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;

namespace snake.gameconfig.spells
{
  public class _UnknownSpellTemplateCreator : InstanceCreator
  {
    public object NewInstance()
    {
      return new _UnknownSpellTemplate();
    }
  }
  public class _UnknownSpellStatsCreator : InstanceCreator
  {
    public object NewInstance()
    {
      return new _UnknownSpellStats();
    }
  }
}
