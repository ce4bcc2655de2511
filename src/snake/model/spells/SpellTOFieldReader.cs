/*
 * Decodes single fields of a SpellTO message whose concrete type is not yet fixed. Each field
 * comes back in an IPolyFieldValue tagged with its field number. GetAbstractionType names SpellTO
 * as the type this reader serves, and the static instance gives callers one shared reader.
 */
using UnityEngine;
using Google.Protobuf;
using protobuf;

namespace snake.model.spells {
  public class SpellTOFieldReader : IPolyMessageFieldReader {
    public static SpellTOFieldReader instance = new SpellTOFieldReader();
    /// <summary>
    /// Fields 1, 3, 6, 7, 8 and 9 are read as int32, and fields 2 and 5 as strings. Any other
    /// number, field 4 included, is skipped on the stream and its value is flagged with ignore =
    /// true. The input must sit just after the tag for fieldNumber, because SkipLastField skips the
    /// field whose tag was read last.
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
        case 2:
          {
            string abstractField = null;
            abstractField = input.ReadString();
            polyField.value = abstractField;
            break;
          }
        case 3:
          {
            var abstractField = new int();
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
        case 5:
          {
            string abstractField = null;
            abstractField = input.ReadString();
            polyField.value = abstractField;
            break;
          }
        case 6:
          {
            var abstractField = new int();
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
        case 7:
          {
            var abstractField = new int();
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
        case 8:
          {
            var abstractField = new int();
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
        case 9:
          {
            var abstractField = new int();
            abstractField = input.ReadInt32();
            polyField.value = abstractField;
            break;
          }
      }
      return polyField;
    }
    public System.Type GetAbstractionType() {
      return typeof(SpellTO);
    }
  } 
}
