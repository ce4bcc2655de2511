/*
 * Stores descriptive data for one currency (an id, its CurrencyType, a name, a spritesheetName, an
 * icon and a bindToTemplateId string) and maps it to protobuf fields 1 to 6. Five of the six
 * fields are strings, written whenever non-null; the enum is written only when it differs from its
 * zero value. WriteTo and CalculateSize apply the same checks, while ReadFrom and MergeFrom
 * overwrite fields in place on an existing instance.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  public class CurrencyTemplate : pb::IMessage<CurrencyTemplate> {
    public string id;
    public CurrencyType currencyType;
    public string name;
    public string spritesheetName;
    public string icon;
    public string bindToTemplateId;

    public CurrencyTemplate() {
    }

    /// <summary>
    /// Copies all six values by reference; for strings and an enum this leaves the copy independent
    /// of the source.
    /// </summary>
    public CurrencyTemplate(CurrencyTemplate other) : this() {
      id = other.id;
      currencyType = other.currencyType;
      name = other.name;
      spritesheetName = other.spritesheetName;
      icon = other.icon;
      bindToTemplateId = other.bindToTemplateId;
    }

    public CurrencyTemplate Clone() {
      return new CurrencyTemplate(this);
    }

    public object CloneMessage() {
      return new CurrencyTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as CurrencyTemplate);
    }

    public bool Equals(CurrencyTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (currencyType != other.currencyType) return false;
      if (!protobuf.Comparator.Equals(name, other.name)) return false;
      if (!protobuf.Comparator.Equals(spritesheetName, other.spritesheetName)) return false;
      if (!protobuf.Comparator.Equals(icon, other.icon)) return false;
      if (!protobuf.Comparator.Equals(bindToTemplateId, other.bindToTemplateId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int h = 1;
      // Empty and null strings add nothing to the hash, while WriteTo still writes an empty
      // string, so hashing and serialisation treat an empty string differently.
      if (id != null && id.Length != 0) h ^= id.GetHashCode();
      if (currencyType != default(CurrencyType)) h ^= currencyType.GetHashCode();
      if (name != null && name.Length != 0) h ^= name.GetHashCode();
      if (spritesheetName != null && spritesheetName.Length != 0) h ^= spritesheetName.GetHashCode();
      if (icon != null && icon.Length != 0) h ^= icon.GetHashCode();
      if (bindToTemplateId != null && bindToTemplateId.Length != 0) h ^= bindToTemplateId.GetHashCode();
      return h;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Strings use the length-delimited wire type: a tag byte, a varint byte length of the UTF-8
      // text, then the bytes; e.g. a 4-character ASCII id costs 1 + 1 + 4 = 6 bytes.
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (currencyType != default(CurrencyType)) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) currencyType);
      }
      if (name != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(name);
      }
      if (spritesheetName != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(spritesheetName);
      }
      if (icon != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(icon);
      }
      if (bindToTemplateId != null) {
        output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(bindToTemplateId);
      }
    }

    /// <summary>
    /// Mirrors WriteTo check for check, so the total equals the number of bytes WriteTo emits for
    /// this instance.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (currencyType != default(CurrencyType)) {
        size += pb::CodedOutputStream.ComputeTagSize(2) + pb::CodedOutputStream.ComputeEnumSize((int) currencyType);
      }
      if (name != null) {
        size += pb::CodedOutputStream.ComputeTagSize(3) + pb::CodedOutputStream.ComputeStringSize(name);
      }
      if (spritesheetName != null) {
        size += pb::CodedOutputStream.ComputeTagSize(4) + pb::CodedOutputStream.ComputeStringSize(spritesheetName);
      }
      if (icon != null) {
        size += pb::CodedOutputStream.ComputeTagSize(5) + pb::CodedOutputStream.ComputeStringSize(icon);
      }
      if (bindToTemplateId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(6) + pb::CodedOutputStream.ComputeStringSize(bindToTemplateId);
      }
      return size;
    }

    /// <summary>
    /// A null or default value in the source overwrites this instance's field, so merging is a full
    /// field-by-field assignment.
    /// </summary>
    public void MergeFrom(CurrencyTemplate other) {
      if (other == null) {
        return;
      }
      id = other.id;
      currencyType = other.currencyType;
      name = other.name;
      spritesheetName = other.spritesheetName;
      icon = other.icon;
      bindToTemplateId = other.bindToTemplateId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at end of input; fields missing from the stream keep
      // whatever value the instance already held.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Unknown field numbers are skipped whole, so input carrying extra fields still reads.
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            // No range check on the cast: an unknown enum number is stored unchanged.
            currencyType = (CurrencyType) input.ReadEnum();
            break;
          }
          case 3: {
            name = input.ReadString();
            break;
          }
          case 4: {
            spritesheetName = input.ReadString();
            break;
          }
          case 5: {
            icon = input.ReadString();
            break;
          }
          case 6: {
            bindToTemplateId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#endregion
