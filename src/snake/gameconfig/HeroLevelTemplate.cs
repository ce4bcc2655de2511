/*
 * Holds one hero level's stats (an id string, attack power and health) as a protobuf message that
 * can be copied, compared, hashed, sized, written to a protobuf stream and read back from one.
 * CalculateSize must agree byte for byte with what WriteTo emits, and it does because both test
 * the same condition for each field. Both use field numbers 1, 2 and 4; number 3 is never written
 * here and is skipped when read.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
namespace snake.gameconfig {

  public class HeroLevelTemplate : pb::IMessage<HeroLevelTemplate>
      , pb::IDeepCloneable<HeroLevelTemplate> {

    public string heroLevelId;

    public int attackPower;

    public int health;

    public HeroLevelTemplate() {
    }

    public HeroLevelTemplate(HeroLevelTemplate other) : this() {
      heroLevelId = other.heroLevelId;
      attackPower = other.attackPower;
      health = other.health;
    }

    public HeroLevelTemplate Clone() {
      return new HeroLevelTemplate(this);
    }

    public object CloneMessage() {
      return new HeroLevelTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as HeroLevelTemplate);
    }

    public bool Equals(HeroLevelTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(heroLevelId, other.heroLevelId)) return false;
      if (attackPower != other.attackPower) return false;
      if (health != other.health) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in each field that differs from its default, so an all-default
      // message hashes to 1. An int hashes to its own value, so attackPower 5 and health 5 cancel
      // and the hash is again 1.
      int hash = 1;
      if (heroLevelId != null && heroLevelId.Length != 0) hash ^= heroLevelId.GetHashCode();
      if (attackPower != 0) hash ^= attackPower.GetHashCode();
      if (health != 0) hash ^= health.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // A null id is left out, but an empty string is still written as tag 1 with length 0, unlike
      // the empty check in GetHashCode.
      if (heroLevelId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(heroLevelId);
      }
      if (attackPower != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(attackPower);
      }
      if (health != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteInt32(health);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (heroLevelId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeStringSize(heroLevelId);
      }
      if (attackPower != 0) {
        // Tags for field numbers up to 15 take one byte. For example, attackPower 300 adds 1 + 2 =
        // 3 bytes, and any negative int32 takes 10 bytes as a varint.
        size += pb::CodedOutputStream.ComputeTagSize(2) + pb::CodedOutputStream.ComputeInt32Size(attackPower);
      }
      if (health != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(4) + pb::CodedOutputStream.ComputeInt32Size(health);
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally, so a zero or null in other overwrites this message's
    /// value instead of leaving it.
    /// </summary>
    public void MergeFrom(HeroLevelTemplate other) {
      if (other == null) {
        return;
      }
      heroLevelId = other.heroLevelId;
      attackPower = other.attackPower;
      health = other.health;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. If a field number repeats, the
      // last value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            heroLevelId = input.ReadString();
            break;
          }
          case 2: {
            attackPower = input.ReadInt32();
            break;
          }
          case 4: {
            health = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
#endregion Designer generated code
