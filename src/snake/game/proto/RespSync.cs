/*
 * Carries the reply to a sync request as a protobuf message: an optional player and a result code.
 * WriteTo and CalculateSize use the same skip rules, so the computed size matches the bytes
 * written. ReadFrom fills the fields from a stream. MergeFrom folds another instance into this
 * one. Clone and CloneMessage both go through the copy constructor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  
  /// <summary>
  /// Reply to a sync request: the player state plus a result code. A null player or a
  /// NoError code is not written, so either reads back as null or NoError.
  /// </summary>
  public class RespSync : pb::IMessage<RespSync>, pb::IMessage, global::System.IEquatable<RespSync>, pb::IDeepCloneable<RespSync> {
    public RespSync() {
    }

    /// <summary>
    /// The player goes through protobuf.Cloner.Clone instead of being assigned directly; a null
    /// player stays null and the cloner is never called.
    /// </summary>
    public RespSync(RespSync other) : this() {
      if (other.player != null) {
        player = protobuf.Cloner.Clone<snake.game.model.PlayerTO>(other.player);
      } else {
        player = null;
      }
      syncRespCode = other.syncRespCode;
    }

    public RespSync Clone() {
      return new RespSync(this);
    }

    public snake.game.model.PlayerTO player;

    public SyncRespCode syncRespCode = global::snake.game.proto.SyncRespCode.NoError;

    public object CloneMessage() {
      return Clone();
    }

    public override bool Equals(object other) {
      return Equals(other as RespSync);
    }

    public bool Equals(RespSync other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Comparing an instance with itself returns true before any field is checked; the player
      // comparison is left to protobuf.Comparator.Equals.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals<snake.game.model.PlayerTO>(player, other.player)) return false;
      if (syncRespCode != other.syncRespCode) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that WriteTo would emit, so a NoError code adds
      // nothing.
      int hash = 1;
      if (player != null) hash ^= player.GetHashCode();
      if (syncRespCode != global::snake.game.proto.SyncRespCode.NoError) hash ^= syncRespCode.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (player != null) {
        // Tag for field 1 is (1 << 3) | 2 = 10, a single byte, which is the 1 added in
        // CalculateSize.
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(player);
      }
      if (syncRespCode != global::snake.game.proto.SyncRespCode.NoError) {
        // Tag for field 2 is (2 << 3) | 0 = 16, also one byte.
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) syncRespCode);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (player != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(player);
      }
      if (syncRespCode != global::snake.game.proto.SyncRespCode.NoError) {
        // Example: a code with integer value 3 adds 1 tag byte and 1 varint byte, so 2 in all.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) syncRespCode);
      }
      return size;
    }

    public void MergeFrom(RespSync other) {
      if (other == null) {
        return;
      }
      if (other.player != null) {
        // An incoming player is merged into the existing one, which is created first if absent,
        // rather than replacing it.
        if (player == null) {
          player = new snake.game.model.PlayerTO();
        }
        player.MergeFrom(other.player);
      }
      // The code is copied even when the other message holds NoError, so after a merge this
      // message always has the other's code.
      syncRespCode = other.syncRespCode;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; fields are matched by number
      // only, and unknown numbers are skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // If field 1 appears more than once, each occurrence is read into the same player
            // object, so the occurrences merge instead of the last one winning.
            if (player == null) {
              player = new snake.game.model.PlayerTO();
            }
            input.ReadMessage(player);
            break;
          }
          case 2: {
            // The raw integer is cast with no range check, so a value outside the named members is
            // kept as is.
            syncRespCode = (global::snake.game.proto.SyncRespCode) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
