/*
 * Holds one battle slot's settings as a protocol buffer message and converts them to and from the
 * wire format. WriteTo and CalculateSize walk the fields in the same order and under the same
 * conditions, so the reported size matches the bytes written. ReadFrom accepts the same field
 * numbers, one to six, and skips any other. The static rotationWorldMapNodesMeta describes field 3
 * for all three methods. Clone and CloneMessage build a new instance through the copy constructor,
 * while MergeFrom and ReadFrom change the instance in place and append to its node list.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace snake.gameconfig {
  #region Messages
  public class BattleSlotTemplate : pb::IMessage<BattleSlotTemplate>, pb::IMessage, global::System.IEquatable<BattleSlotTemplate>, pb::IDeepCloneable<BattleSlotTemplate> {
    public string battleSlotId;
    public bool isRotationSlot;
    public string timeLimitedWorldMapNode;
    /// <summary>
    /// Written as field 5 only when nonzero. A negative count is still written, and the protobuf
    /// int32 encoding makes it a ten-byte varint.
    /// </summary>
    public int requiredNumUnlockedHeroes;
    public string requiredLeague;
    /// <summary>
    /// Starts as an empty list, so ReadFrom and MergeFrom can append to a fresh instance straight
    /// away.
    /// </summary>
    public scg::List<string> rotationWorldMapNodes = new scg::List<string>();

    public BattleSlotTemplate() {
    }

    /// <summary>
    /// Reads every field of other, so a null argument throws NullReferenceException. The node list
    /// is set from protobuf.Cloner.CloneImmutables rather than assigned directly.
    /// </summary>
    public BattleSlotTemplate(BattleSlotTemplate other) : this() {
      battleSlotId = other.battleSlotId;
      isRotationSlot = other.isRotationSlot;
      rotationWorldMapNodes = protobuf.Cloner.CloneImmutables(other.rotationWorldMapNodes);
      timeLimitedWorldMapNode = other.timeLimitedWorldMapNode;
      requiredNumUnlockedHeroes = other.requiredNumUnlockedHeroes;
      requiredLeague = other.requiredLeague;
    }

    public BattleSlotTemplate Clone() {
      return new BattleSlotTemplate(this);
    }

    public object CloneMessage() {
      return new BattleSlotTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BattleSlotTemplate);
    }

    /// <summary>
    /// Checks null first and identity second, then compares field by field and returns false at the
    /// first difference. Strings and the node list are compared through protobuf.Comparator.
    /// </summary>
    public bool Equals(BattleSlotTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(battleSlotId, other.battleSlotId)) return false;
      if (isRotationSlot != other.isRotationSlot) return false;
      if (!protobuf.Comparator.Equals(rotationWorldMapNodes, other.rotationWorldMapNodes)) return false;
      if (!protobuf.Comparator.Equals(timeLimitedWorldMapNode, other.timeLimitedWorldMapNode)) return false;
      if (requiredNumUnlockedHeroes != other.requiredNumUnlockedHeroes) return false;
      if (!protobuf.Comparator.Equals(requiredLeague, other.requiredLeague)) return false;
      return true;
    }

    /// <summary>
    /// Fields still at their default value (null or empty string, false, 0) leave the hash alone.
    /// The node list is hashed by its entries, so two slots that Equals calls equal hash the same.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (battleSlotId != null && battleSlotId.Length != 0) hash ^= battleSlotId.GetHashCode();
      if (isRotationSlot != false) hash ^= isRotationSlot.GetHashCode();
      hash ^= protobuf.Comparator.GetHashCode(rotationWorldMapNodes);
      if (timeLimitedWorldMapNode != null && timeLimitedWorldMapNode.Length != 0) hash ^= timeLimitedWorldMapNode.GetHashCode();
      if (requiredNumUnlockedHeroes != 0) hash ^= requiredNumUnlockedHeroes.GetHashCode();
      if (requiredLeague != null && requiredLeague.Length != 0) hash ^= requiredLeague.GetHashCode();
      return hash;
    }

    /// <summary>
    /// A string field is written whenever it is not null, even when empty: battleSlotId "" still
    /// costs a tag byte and a zero length byte, while GetHashCode treats it like null. The bool and
    /// int fields are left out when false or 0, so a reader sees the default for them.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (battleSlotId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(battleSlotId);
      }
      if (isRotationSlot != false) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteBool(isRotationSlot);
      }
      // Placed between fields 2 and 4 so the bytes come out in field-number order. CalculateSize
      // hands the same meta and list to FieldCodec.
      protobuf.FieldCodec.WriteTo(output, rotationWorldMapNodesMeta, rotationWorldMapNodes);
      if (timeLimitedWorldMapNode != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(timeLimitedWorldMapNode);
      }
      if (requiredNumUnlockedHeroes != 0) {
        output.WriteTag(5, pb::WireFormat.WireType.Varint);
        output.WriteInt32(requiredNumUnlockedHeroes);
      }
      if (requiredLeague != null) {
        output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(requiredLeague);
      }
    }

    /// <summary>
    /// Must stay in step with WriteTo. Each branch adds one tag byte, which is enough because every
    /// field number here is below 16, plus the encoded value. For battleSlotId "abc",
    /// ComputeStringSize gives 1 length byte plus 3 bytes, so that field adds 5.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (battleSlotId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battleSlotId);
      }
      if (isRotationSlot != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(isRotationSlot);
      }
      size += protobuf.FieldCodec.CalculateSize(rotationWorldMapNodesMeta, rotationWorldMapNodes);
      if (timeLimitedWorldMapNode != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(timeLimitedWorldMapNode);
      }
      if (requiredNumUnlockedHeroes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(requiredNumUnlockedHeroes);
      }
      if (requiredLeague != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(requiredLeague);
      }
      return size;
    }

    /// <summary>
    /// Every scalar field is overwritten, even when other holds null, false or 0, while the node
    /// list is appended to. Merging the same other twice leaves its nodes in the list twice.
    /// </summary>
    public void MergeFrom(BattleSlotTemplate other) {
      if (other == null) {
        return;
      }
      battleSlotId = other.battleSlotId;
      isRotationSlot = other.isRotationSlot;
      rotationWorldMapNodes.AddRange(other.rotationWorldMapNodes);
      timeLimitedWorldMapNode = other.timeLimitedWorldMapNode;
      requiredNumUnlockedHeroes = other.requiredNumUnlockedHeroes;
      requiredLeague = other.requiredLeague;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. A scalar field that appears more
    /// than once keeps the last value read. Field 3 appends each entry to any nodes already
    /// present. Unknown field numbers go through SkipLastField, so their bytes are consumed.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            battleSlotId = input.ReadString();
            break;
          }
          case 2: {
            isRotationSlot = input.ReadBool();
            break;
          }
          case 3: {
            protobuf.FieldCodec.ReadInto(input, rotationWorldMapNodesMeta, (string v) => { rotationWorldMapNodes.Add(v); });
            break;
          }
          case 4: {
            timeLimitedWorldMapNode = input.ReadString();
            break;
          }
          case 5: {
            requiredNumUnlockedHeroes = input.ReadInt32();
            break;
          }
          case 6: {
            requiredLeague = input.ReadString();
            break;
          }
        }
      }
    }

    #region Fields<> and MetaData<>
    /// <summary>
    /// Binds the node list to field number 3 with a length-delimited wire type and a string codec.
    /// It is static, so every instance shares this one description.
    /// </summary>
    public static protobuf.FieldMeta<string> rotationWorldMapNodesMeta = new protobuf.FieldMeta<string>(false, 3, pb::WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
    #endregion
  }
  #endregion
}
