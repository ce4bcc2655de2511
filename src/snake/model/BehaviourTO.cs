/*
 * Decodes the shared base fields of a polymorphic BehaviourTO for PolyMessageBuilder, and supplies
 * factories for two condition types. BehaviourTOFieldReader.instance is the single reader that
 * BehaviourStateTO passes when it writes, sizes and reads its behaviour.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;

namespace snake.model
{
  public class BehaviourTOFieldReader : protobuf.IPolyMessageFieldReader {
    public static BehaviourTOFieldReader instance = new BehaviourTOFieldReader();
    public protobuf.IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
      var res = new protobuf.IPolyFieldValue(fieldNumber);
      switch(fieldNumber) {
        default: {
          input.SkipLastField();
          res.ignore = true;
          break;
        }
        case 1: {
          // The initial true is always replaced by the value read. Field 1 is the only field this
          // reader decodes; every other number is skipped and flagged ignore.
          bool value = true;
          value = input.ReadBool();
          res.value = value;
          break;
        }
      }
      return res;
    }

    public Type GetAbstractionType() {
      return typeof(snake.model.BehaviourTO);
    }

  }

  public class ClosestEnemyTowerIsWeakConditionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ClosestEnemyTowerIsWeakConditionTO();
    }

  }

  public class CurrentPathFinalLocationIsNotNearbyConditionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new CurrentPathFinalLocationIsNotNearbyConditionTO();
    }

  }

}
