/*
 * Holds tutorial settings and a weight/id pair as protobuf messages that encode and decode
 * themselves by hand through Google.Protobuf's coded streams. WriteTo and CalculateSize apply the
 * same presence tests (non-null string, non-zero int), so the computed size matches the bytes
 * actually written. ReadFrom maps the same field numbers back onto fields. Clone and the copy
 * constructor copy every field, and MergeFrom overwrites all of them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  /// <summary>
  /// Wire field numbers are 1, 2, 4, 5 and 6; number 3 is not used here, so if it appears in the
  /// input ReadFrom skips it.
  /// </summary>
  public class TutorialConfig : pb::IMessage<TutorialConfig> {
    public string tutorialMapLevelId;
    public string tutorialGatchaId;
    public int enoughCurrencyToOpenFirstGacha;
    public string unlockAllianceByMapLevel;
    public string worldMapNodeId;

    public TutorialConfig() {}

    /// <summary>
    /// Copies field by field; the strings are immutable, so sharing their references between the
    /// two messages is harmless.
    /// </summary>
    public TutorialConfig(TutorialConfig other) : this() {
      tutorialMapLevelId = other.tutorialMapLevelId;
      tutorialGatchaId = other.tutorialGatchaId;
      enoughCurrencyToOpenFirstGacha = other.enoughCurrencyToOpenFirstGacha;
      unlockAllianceByMapLevel = other.unlockAllianceByMapLevel;
      worldMapNodeId = other.worldMapNodeId;
    }

    public TutorialConfig Clone() {
      return new TutorialConfig(this);
    }

    public object CloneMessage() {
      return new TutorialConfig(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TutorialConfig);
    }

    /// <summary>
    /// Returns false for null, true for the same instance, and otherwise compares every field,
    /// stopping at the first one that differs.
    /// </summary>
    public bool Equals(TutorialConfig other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(tutorialMapLevelId, other.tutorialMapLevelId)) return false;
      if (!protobuf.Comparator.Equals(tutorialGatchaId, other.tutorialGatchaId)) return false;
      if (enoughCurrencyToOpenFirstGacha != other.enoughCurrencyToOpenFirstGacha) return false;
      if (!protobuf.Comparator.Equals(unlockAllianceByMapLevel, other.unlockAllianceByMapLevel)) return false;
      if (!protobuf.Comparator.Equals(worldMapNodeId, other.worldMapNodeId)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in only strings that are non-null and non-empty and an int that is
      // non-zero, so a message with every field unset hashes to 1.
      int hash = 1;
      if (tutorialMapLevelId != null && tutorialMapLevelId.Length != 0) hash ^= tutorialMapLevelId.GetHashCode();
      if (tutorialGatchaId != null && tutorialGatchaId.Length != 0) hash ^= tutorialGatchaId.GetHashCode();
      if (enoughCurrencyToOpenFirstGacha != 0) hash ^= enoughCurrencyToOpenFirstGacha.GetHashCode();
      if (unlockAllianceByMapLevel != null && unlockAllianceByMapLevel.Length != 0) hash ^= unlockAllianceByMapLevel.GetHashCode();
      if (worldMapNodeId != null && worldMapNodeId.Length != 0) hash ^= worldMapNodeId.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Strings are written whenever they are non-null, including empty ones, while the int is
    /// written only when non-zero, so a zero currency value is absent from the output.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (tutorialMapLevelId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(tutorialMapLevelId);
      }
      if (tutorialGatchaId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(tutorialGatchaId);
      }
      if (enoughCurrencyToOpenFirstGacha != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteInt32(enoughCurrencyToOpenFirstGacha);
      }
      if (unlockAllianceByMapLevel != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(unlockAllianceByMapLevel);
      }
      if (worldMapNodeId != null) {
        output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(worldMapNodeId);
      }
    }

    /// <summary>
    /// Each tag costs 1 byte because every field number is below 16. ComputeStringSize includes the
    /// length prefix, so "abc" costs 1 + 1 + 3 = 5 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (tutorialMapLevelId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(tutorialMapLevelId);
      }
      if (tutorialGatchaId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(tutorialGatchaId);
      }
      if (enoughCurrencyToOpenFirstGacha != 0) {
        // 300 needs 9 bits, so its varint is 2 bytes, plus 1 tag byte, giving 3. A negative value
        // takes 10 varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(enoughCurrencyToOpenFirstGacha);
      }
      if (unlockAllianceByMapLevel != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(unlockAllianceByMapLevel);
      }
      if (worldMapNodeId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(worldMapNodeId);
      }
      return size;
    }

    /// <summary>
    /// Assigns every field from other, including null strings and a zero int, so the result is a
    /// copy of other rather than a combination of the two; null input leaves this unchanged.
    /// </summary>
    public void MergeFrom(TutorialConfig other) {
      if (other == null) {
        return;
      }
      tutorialMapLevelId = other.tutorialMapLevelId;
      tutorialGatchaId = other.tutorialGatchaId;
      enoughCurrencyToOpenFirstGacha = other.enoughCurrencyToOpenFirstGacha;
      unlockAllianceByMapLevel = other.unlockAllianceByMapLevel;
      worldMapNodeId = other.worldMapNodeId;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. If a field number repeats, the later
    /// value replaces the earlier one, and fields absent from the input keep their current values.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers are consumed and dropped, so the remaining fields still decode.
          default:
            input.SkipLastField();
            break;
          case 1: {
            tutorialMapLevelId = input.ReadString();
            break;
          }
          case 2: {
            tutorialGatchaId = input.ReadString();
            break;
          }
          case 4: {
            enoughCurrencyToOpenFirstGacha = input.ReadInt32();
            break;
          }
          case 5: {
            unlockAllianceByMapLevel = input.ReadString();
            break;
          }
          case 6: {
            worldMapNodeId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Pairs an id with an integer weight. WriteTo, CalculateSize and ReadFrom follow the same
  /// presence rules as TutorialConfig.
  /// </summary>
  public class WeightedItem : pb::IMessage<WeightedItem> {
    public int weight;
    public string id;

    public WeightedItem() {}

    public WeightedItem(WeightedItem other) : this() {
      weight = other.weight;
      id = other.id;
    }

    public WeightedItem Clone() {
      return new WeightedItem(this);
    }

    public object CloneMessage() {
      return new WeightedItem(this);
    }

    public override bool Equals(object other) {
      return Equals(other as WeightedItem);
    }

    public bool Equals(WeightedItem other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (weight != other.weight) return false;
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (weight != 0) hash ^= weight.GetHashCode();
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // A zero weight is not written, so after decoding it is indistinguishable from a weight that
      // was never set.
      if (weight != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(weight);
      }
      if (id != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (weight != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(weight);
      }
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      return size;
    }

    /// <summary>
    /// Replaces both fields, even when other holds a zero weight or a null id.
    /// </summary>
    public void MergeFrom(WeightedItem other) {
      if (other == null) {
        return;
      }
      weight = other.weight;
      id = other.id;
    }

    /// <summary>
    /// Field 1 is the weight and field 2 is the id; anything else is skipped.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            weight = input.ReadInt32();
            break;
          }
          case 2: {
            id = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
