/*
 * Carries a hero's starting setup for a battle player as a protobuf-style message: template ids,
 * level, spell level, stars, skin, a deck-leader flag and a nested HeroStatsTO. Its fields use
 * numbers 2 to 9, and WriteTo and CalculateSize share the same presence tests so the size matches
 * the bytes written. The copy constructor, MergeFrom and ReadFrom each handle heroInitStats apart
 * from the scalars, because it is the one field that is itself a message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model {

  public class BattlePlayerInitHeroTO : pb::IMessage<BattlePlayerInitHeroTO> {
    public string heroTemplateId;
    public int level;
    /// <summary>
    /// May be null; every method here that dereferences it checks for null first.
    /// </summary>
    public HeroStatsTO heroInitStats;
    public bool isDeckLeader;
    public int spellLevel;
    public string skinId;
    public string spellTemplateId;
    public int stars;

    public BattlePlayerInitHeroTO() {}

    public BattlePlayerInitHeroTO(BattlePlayerInitHeroTO other) : this() {
      heroTemplateId = other.heroTemplateId;
      level = other.level;
      // A null source leaves the copy's stats null; otherwise the copy gets the result of Cloner.
      if (other.heroInitStats != null) {
        heroInitStats = protobuf.Cloner.Clone<HeroStatsTO>(other.heroInitStats);
      } else {
        heroInitStats = null;
      }
      isDeckLeader = other.isDeckLeader;
      spellLevel = other.spellLevel;
      skinId = other.skinId;
      spellTemplateId = other.spellTemplateId;
      stars = other.stars;
    }
    public BattlePlayerInitHeroTO Clone() {
      return new BattlePlayerInitHeroTO(this);
    }
    public object CloneMessage()
    {
      return new BattlePlayerInitHeroTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BattlePlayerInitHeroTO);
    }
    public bool Equals(BattlePlayerInitHeroTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(heroTemplateId, other.heroTemplateId)) return false;
      if (level != other.level) return false;
      if (!protobuf.Comparator.Equals(heroInitStats, other.heroInitStats)) return false;
      if (isDeckLeader != other.isDeckLeader) return false;
      if (spellLevel != other.spellLevel) return false;
      if (!protobuf.Comparator.Equals(skinId, other.skinId)) return false;
      if (!protobuf.Comparator.Equals(spellTemplateId, other.spellTemplateId)) return false;
      if (stars != other.stars) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Only non-default values change the hash: a null or empty string, zero, false and a null
      // stats object all leave it as it is.
      if (heroTemplateId != null && heroTemplateId.Length != 0) hash ^= heroTemplateId.GetHashCode();
      if (level != 0) hash ^= level.GetHashCode();
      if (heroInitStats != null) hash ^= heroInitStats.GetHashCode();
      if (isDeckLeader != false) hash ^= isDeckLeader.GetHashCode();
      if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
      if (skinId != null && skinId.Length != 0) hash ^= skinId.GetHashCode();
      if (spellTemplateId != null && spellTemplateId.Length != 0) hash ^= spellTemplateId.GetHashCode();
      if (stars != 0) hash ^= stars.GetHashCode();
      return hash;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // Strings are written whenever non-null, even when empty. Numbers and the flag are written
      // only when non-zero or true, so a zero level is absent from the bytes and reads back as 0.
      if (heroTemplateId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(heroTemplateId);
      }
      if (level != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt32(level);
      }
      // The nested stats are written as a length-delimited message under field 4.
      if (heroInitStats != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(heroInitStats);
      }
      if (isDeckLeader != false) {
        output.WriteTag(5, pb::WireFormat.WireType.Varint);
        output.WriteBool(isDeckLeader);
      }
      if (spellLevel != 0) {
        output.WriteTag(6, pb::WireFormat.WireType.Varint);
        output.WriteInt32(spellLevel);
      }
      if (skinId != null) {
        output.WriteTag(7, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(skinId);
      }
      if (spellTemplateId != null) {
        output.WriteTag(8, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(spellTemplateId);
      }
      if (stars != 0) {
        output.WriteTag(9, pb::WireFormat.WireType.Varint);
        output.WriteInt32(stars);
      }
    }
    public int CalculateSize() {
      int size = 0;
      // The leading 1 counts the one-byte tag that each field number here, 2 to 9, needs, and
      // every test matches WriteTo's.
      if (heroTemplateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(heroTemplateId);
      }
      if (level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(level);
      }
      if (heroInitStats != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(heroInitStats);
      }
      if (isDeckLeader != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(isDeckLeader);
      }
      if (spellLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(spellLevel);
      }
      if (skinId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(skinId);
      }
      if (spellTemplateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(spellTemplateId);
      }
      if (stars != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(stars);
      }
      return size;
    }
    public void MergeFrom(BattlePlayerInitHeroTO other) {
      if (other == null) {
        return;
      }
      // Scalars are copied from other unconditionally, so zero, false or null values overwrite
      // those already set here.
      heroTemplateId = other.heroTemplateId;
      level = other.level;
      // The stats are merged into the existing object, or into a new one when none exists, rather
      // than replaced. A null in other leaves them untouched.
      if (other.heroInitStats != null) {
        if (heroInitStats == null) {
          heroInitStats = new HeroStatsTO();
        }
        heroInitStats.MergeFrom(other.heroInitStats);
      }
      isDeckLeader = other.isDeckLeader;
      spellLevel = other.spellLevel;
      skinId = other.skinId;
      spellTemplateId = other.spellTemplateId;
      stars = other.stars;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // No case reads field 1, so a tag 1 falls to the default branch and is skipped like any
        // unknown field.
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 2: {
            heroTemplateId = input.ReadString();
            break;
          }
          case 3: {
            level = input.ReadInt32();
            break;
          }
          case 4: {
            // Reads into a stats object that is already present instead of swapping in a new one,
            // so repeated field 4 data goes into the same instance.
            if (heroInitStats == null) {
              heroInitStats = new HeroStatsTO();
            }
            input.ReadMessage(heroInitStats);
            break;
          }
          case 5: {
            isDeckLeader = input.ReadBool();
            break;
          }
          case 6: {
            spellLevel = input.ReadInt32();
            break;
          }
          case 7: {
            skinId = input.ReadString();
            break;
          }
          case 8: {
            spellTemplateId = input.ReadString();
            break;
          }
          case 9: {
            stars = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
namespace snake.model {

  #region Messages

  #endregion
}

#endregion Designer generated code
