/*
 * Supplies factories for periodic effects and a field reader that decodes the shared base fields
 * of a polymorphic PeriodicEffect. The reader returns one IPolyFieldValue per field; numbers it
 * does not handle come back flagged ignore after their bytes are skipped. GetAbstractionType
 * reports PeriodicEffect as the base type.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;

namespace snake.model.effects
{
  public class _UnknownPeriodicEffectCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new _UnknownPeriodicEffect();
    }

  }

  public class DotDamageEffectCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new DotDamageEffect();
    }

  }

  public class PeriodicEffectFieldReader : protobuf.IPolyMessageFieldReader {
    public static PeriodicEffectFieldReader instance = new PeriodicEffectFieldReader();
    public protobuf.IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
      var res = new protobuf.IPolyFieldValue(fieldNumber);
      switch(fieldNumber) {
        // Field 4 and any other unlisted number end up here: their bytes are skipped so the stream
        // stays aligned, and the value is marked ignore.
        default: {
          input.SkipLastField();
          res.ignore = true;
          break;
        }
        case 1: {
          int value = 0;
          value = input.ReadInt32();
          res.value = value;
          break;
        }
        case 2: {
          int value = 0;
          value = input.ReadInt32();
          res.value = value;
          break;
        }
        case 3: {
          int value = 0;
          value = input.ReadInt32();
          res.value = value;
          break;
        }
        // Hero ids are decoded with the heroIdsMeta codec owned by PeriodicEffect. Each occurrence
        // of field 5 yields its own new list.
        case 5: {
          var heroIds = new System.Collections.Generic.List<int>();
          protobuf.FieldCodec.ReadInto(input, snake.model.effects.PeriodicEffect.heroIdsMeta, (int v) => heroIds.Add(v));
          res.value = heroIds;
          break;
        }
        case 6: {
          string value = null;
          value = input.ReadString();
          res.value = value;
          break;
        }
      }
      return res;
    }

    public Type GetAbstractionType() {
      return typeof(snake.model.effects.PeriodicEffect);
    }

  }

}
