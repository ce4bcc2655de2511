/*
 * Defines a requirement holding one league name, written to and read from the protobuf wire as
 * field 1, and met when that league is among those reached by the local player's total trophy
 * score. Copying, equality, hashing, merging and serialization all act on that single string,
 * while IsValid reads the player profile and config through the global context.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

#region Messages
namespace snake.gameconfig.requirements {
  #region LeagueRequirement
  public class LeagueRequirement : Requirement, pb::IMessage<LeagueRequirement> {
    public string requiredLeague;

    public LeagueRequirement() {
    }

    public LeagueRequirement(LeagueRequirement other) : this() {
      requiredLeague = other.requiredLeague;
    }

    public LeagueRequirement Clone() {
      return new LeagueRequirement(this);
    }

    public override object CloneMessage() {
      return new LeagueRequirement(this);
    }

    public override bool Equals(object other) {
      return Equals(other as LeagueRequirement);
    }

    public bool Equals(LeagueRequirement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(requiredLeague, other.requiredLeague)) return false;
      return true;
    }

    public override int GetHashCode() {
      int _hash = 1;
      // Null and empty strings both leave the hash at 1.
      if (requiredLeague != null && requiredLeague.Length != 0) {
        _hash ^= requiredLeague.GetHashCode();
      }
      return _hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // Only null is omitted, so an empty string is still written with its tag; the size
      // calculation below must keep the same condition or the computed length will not match the
      // bytes written.
      if (requiredLeague != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(requiredLeague);
      }
    }
    
    public override int CalculateSubMessageSize() {
      int _size = 0;
      if (requiredLeague != null) {
        _size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeStringSize(requiredLeague);
      }
      return _size;
    }

    public void MergeFrom(LeagueRequirement other) {
      if (other == null) {
        return;
      }
      // The value is copied as is, so a null in other clears this field.
      requiredLeague = other.requiredLeague;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Tags other than 1 are skipped, so unknown fields do not stop the read.
          default:
            input.SkipLastField();
            break;
          case 1: {
            requiredLeague = input.ReadString();
            break;
          }
        }
      }
    }
    
    public override bool IsValid(
        GlobalContext globalContext,
        string templateId = null) {
      var userProfile = globalContext.GetLocalPlayer();
      // With no player loaded the requirement is never met, whatever league is required.
      if (userProfile.player == null) {
        return false;
      }
      int trophies = userProfile.player.battleProgress.totalTrophyScore;
      var leagues =
          globalContext.gameConfigHandler.config.GetReachedLeagues(trophies);
      // The league must appear in the reached list for the current score; a league needing more
      // trophies than the player has is absent and yields false.
      return leagues.Contains(requiredLeague);
    }
  }
  #endregion
}
#endregion
#endregion Designer generated code
