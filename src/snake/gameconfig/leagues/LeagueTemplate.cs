/*
 * Pairs a league id with the trophy count needed to reach it, as protobuf fields 1 and 2. WriteTo
 * and CalculateSize skip the same defaults, so the reported size matches the written bytes.
 * ReadFrom fills both fields whatever their order in the input and skips every other field.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.gameconfig.leagues {
  /// <summary>
  /// One league of GameConfig.leagues (field 44), keyed by id. A player has reached it once the
  /// trophy score is at least requiredTrophies (GameConfig.GetReachedLeagues).
  /// </summary>
  public class LeagueTemplate : pb::IMessage<LeagueTemplate>, pb::IMessage, IEquatable<LeagueTemplate>, pb::IDeepCloneable<LeagueTemplate> {
    public string id;

    /// <summary>
    /// A value of 0 is never written, so a reader gets 0 when the field is missing.
    /// </summary>
    public int requiredTrophies;

    public LeagueTemplate() {
    }

    public LeagueTemplate(LeagueTemplate other) : this() {
      id = other.id;
      requiredTrophies = other.requiredTrophies;
    }

    public LeagueTemplate Clone() {
      return new LeagueTemplate(this);
    }

    public object CloneMessage() {
      return new LeagueTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as LeagueTemplate);
    }

    public bool Equals(LeagueTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (requiredTrophies != other.requiredTrophies) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // A null or empty id and zero trophies add nothing to the hash, so a template with all
      // defaults hashes to 1.
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (requiredTrophies != 0) hash ^= requiredTrophies.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (requiredTrophies != 0) {
        // Trophies are written as an int32 varint: 300 takes 2 bytes, and a negative value would
        // take 10.
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(requiredTrophies);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // For id "gold" and 300 trophies, the size is (1 + 1 + 4) + (1 + 2) = 9 bytes.
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (requiredTrophies != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(requiredTrophies);
      }
      return size;
    }

    public void MergeFrom(LeagueTemplate other) {
      if (other == null) {
        return;
      }
      // Both fields are overwritten, so merging a template whose id is null clears the id here.
      id = other.id;
      requiredTrophies = other.requiredTrophies;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;

          case 1: {
            id = input.ReadString();
            break;
          }

          case 2: {
            requiredTrophies = input.ReadInt32();
            break;
          }

        }
      }
    }

  }
}
