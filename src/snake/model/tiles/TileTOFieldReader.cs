/*
 * Decodes single fields of a TileTO message before its concrete type is known, returning each one
 * as an IPolyFieldValue keyed by field number. GetAbstractionType reports TileTO, and a static
 * instance is provided for sharing.
 */
using UnityEngine;
using Google.Protobuf;
using protobuf;

namespace snake.model.tiles {
  public class TileTOFieldReader : IPolyMessageFieldReader {
    public static TileTOFieldReader instance = new TileTOFieldReader();
    /// <summary>
    /// Fields 1, 5 and 7 are int32, field 3 is a string, field 6 is a bool and field 4 is a nested
    /// BoundingBoxTO. Any other number, such as 2, falls to the default branch, which skips the
    /// field and sets ignore.
    /// </summary>
    public IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
      var polyField = new IPolyFieldValue(fieldNumber);
      switch (fieldNumber) {
        default:
          input.SkipLastField();
          polyField.ignore = true;
          break;
        case 1:
          {
            var abstractField = new int();
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
        case 3:
          {
            string abstractField = null;
            abstractField = input.ReadString();
            polyField.value = abstractField;
            break;
          }
        case 4:
          {
            // A fresh BoundingBoxTO is made for each occurrence of field 4, so a repeated field 4
            // yields separate values rather than one merged message.
            BoundingBoxTO abstractField = null;
            if (abstractField == null) {
                abstractField = new BoundingBoxTO();
            }
            input.ReadMessage(abstractField);
            polyField.value = abstractField;
            break;
          }
        case 5:
          {
            var abstractField = new int();
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
        case 6:
          {
            var abstractField = new bool();
            abstractField = input.ReadBool();
            polyField.value = abstractField;
            break;
          }
        case 7:
          {
            int abstractField = -1;
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
      }
      return polyField;
    }
    public System.Type GetAbstractionType() {
      return typeof(TileTO);
    }
  } 
}
