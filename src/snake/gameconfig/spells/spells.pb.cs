/*
 * Holds the vampire spell's damage-over-time amount and heal percentage on top of the id, level
 * and durationTicks inherited from SpellStats, with protobuf copy, equality, hashing, encoding,
 * decoding and merging. The copy constructor, Equals, GetHashCode, MergeFrom and ReadFrom cover
 * the inherited fields too, with ReadFrom taking them as fields 1, 3 and 8. WriteSubMessageTo and
 * CalculateSubMessageSize handle only fields 101 and 103. Two creator classes return empty
 * VampireSpellStats and VampireSpellTemplate instances.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.spells {

  /// <summary>
  /// Stats for the vampire magic spell
  /// </summary>
  public class VampireSpellStats : SpellStats, pb::IMessage<VampireSpellStats> {
    public int dotDamageAmount;
    public int healPercentage;

    public VampireSpellStats() {
    }

    /// <summary>
    /// Copies the inherited id, level and durationTicks as well as the two own fields; all are
    /// values or an immutable string.
    /// </summary>
    public VampireSpellStats(VampireSpellStats other) : this() {
      id = other.id;
      level = other.level;
      durationTicks = other.durationTicks;
      dotDamageAmount = other.dotDamageAmount;
      healPercentage = other.healPercentage;
    }

    public VampireSpellStats Clone() {
      return new VampireSpellStats(this);
    }

    public override object CloneMessage() {
      return new VampireSpellStats(this);
    }

    public override bool Equals(object other) {
      return Equals(other as VampireSpellStats);
    }

    public bool Equals(VampireSpellStats other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this))
      {
        return true;
      }

      // Equality requires all five fields to match, the inherited ones included.
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (level != other.level) return false;
      if (durationTicks != other.durationTicks) return false;
      if (dotDamageAmount != other.dotDamageAmount) return false;
      if (healPercentage != other.healPercentage) return false;
      return true;
    }

    public override int GetHashCode() {
      // With only dotDamageAmount = 5 set, the hash is 1 ^ 5 = 4, since an int hashes to its own
      // value and each zero or empty field is skipped.
      int hash = 1;
      if (id != null && id.Length != 0) {
        hash ^= id.GetHashCode();
      }
      if (level != 0) {
        hash ^= level.GetHashCode();
      }
      if (durationTicks != 0) {
        hash ^= durationTicks.GetHashCode();
      }
      if (dotDamageAmount != 0) {
        hash ^= dotDamageAmount.GetHashCode();
      }
      if (healPercentage != 0) {
        hash ^= healPercentage.GetHashCode();
      }
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // Only this class's two fields are written, each only when nonzero.
      if (dotDamageAmount != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(dotDamageAmount);
      }
      if (healPercentage != 0) {
        output.WriteTag(103, pb::WireFormat.WireType.Varint);
        output.WriteInt32(healPercentage);
      }
    }

    public override int CalculateSubMessageSize() {
      var size = 0;
      if (dotDamageAmount != 0) {
        // Tag 101 takes two varint bytes and a value of 20 one more, so dotDamageAmount = 20 adds
        // 3 bytes; zero adds none.
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(dotDamageAmount);
      }
      if (healPercentage != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(103) + pb::CodedOutputStream.ComputeInt32Size(healPercentage);
      }
      return size;
    }

    public void MergeFrom(VampireSpellStats other) {
      if (other == null) {
        return;
      }
      // Every field is overwritten, zeros and a null id included.
      id = other.id;
      level = other.level;
      durationTicks = other.durationTicks;
      dotDamageAmount = other.dotDamageAmount;
      healPercentage = other.healPercentage;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default: {
            input.SkipLastField();
            break;
          }
          // Field numbers 1, 3 and 8 fill the inherited id, level and durationTicks.
          case 1:
            id = input.ReadString();
            break;
          case 3:
            level = input.ReadInt32();
            break;
          case 8:
            durationTicks = input.ReadInt32();
            break;
          case 101:
            dotDamageAmount = input.ReadInt32();
            break;
          case 103:
            healPercentage = input.ReadInt32();
            break;
        }
      }
    }
  }

  public class VampireSpellStatsCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      // Returns a stats instance with every field at its default.
      return new VampireSpellStats();
    }
  }

  public class VampireSpellTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new VampireSpellTemplate();
    }
  }

}

#endregion Designer generated code
