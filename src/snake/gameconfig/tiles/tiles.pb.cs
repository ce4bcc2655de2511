/*
 * Supplies factories for tile template types and a reader that decodes single TileTemplate fields
 * by number into IPolyFieldValue entries. Each creator returns a new, empty instance of one
 * template class. TileTemplateFieldReader reads fields 1, 7 and 8 as strings and fields 2 and 3 as
 * int32. Any other field number is skipped in the stream, and its value is flagged ignore.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.tiles {

  public class _UnknownTileTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new _UnknownTileTemplate();
    }
  }

  public class EssenceWellTileTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new EssenceWellTileTemplate();
    }
  }

  public class FlameTileTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new FlameTileTemplate();
    }
  }

  public class HealingTileTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new HealingTileTemplate();
    }
  }

  public class InvisibleTileTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new InvisibleTileTemplate();
    }
  }

  public class LightningTileTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new LightningTileTemplate();
    }
  }

  public class TileTemplateFieldReader : protobuf.IPolyMessageFieldReader {
    /// <summary>
    /// A single shared instance; the reader keeps no state between calls, so it can be reused
    /// across reads.
    /// </summary>
    public static TileTemplateFieldReader instance = new TileTemplateFieldReader();

    public protobuf.IPolyFieldValue ReadField(int fieldNumber, pb::CodedInputStream input) {
      // The decoded value is stored in fieldValue.value as an object, boxing it when it is an int.
      var fieldValue = new protobuf.IPolyFieldValue(fieldNumber);

      switch (fieldNumber) {
        // An unknown field must still be consumed so the stream stays positioned at the next tag.
        default: {input.SkipLastField(); fieldValue.ignore = true; break;}
        case 1: {string value = null; value = input.ReadString(); fieldValue.value = value; break;}
        case 2: {int value = 0; value = input.ReadInt32(); fieldValue.value = value; break;}
        case 3: {int value = 0; value = input.ReadInt32(); fieldValue.value = value; break;}
        case 7: {string value = null; value = input.ReadString(); fieldValue.value = value; break;}
        case 8: {string value = null; value = input.ReadString(); fieldValue.value = value; break;}
      }

      return fieldValue;
    }

    public System.Type GetAbstractionType() {
      // Reports the abstract TileTemplate type whose fields this reader decodes.
      return typeof(TileTemplate);
    }
  }
}

#endregion Designer generated code
