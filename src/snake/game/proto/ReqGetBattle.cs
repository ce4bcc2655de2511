/*
 * Asks for a battle by its battleTicket string, which is the only field of this protobuf message,
 * on field number 1. Writing and sizing skip only a null ticket, so an empty one still costs two
 * bytes: a tag and a zero length.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqGetBattle : pb::IMessage<ReqGetBattle> {
    


    public string battleTicket;

    public ReqGetBattle() {
    }

    public ReqGetBattle(ReqGetBattle other) : this() {
      battleTicket = other.battleTicket;
    }

    public ReqGetBattle Clone() {
      return new ReqGetBattle(this);
    }

    public object CloneMessage() {
      return new ReqGetBattle(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetBattle);
    }

    public bool Equals(global::snake.game.proto.ReqGetBattle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(battleTicket, other.battleTicket)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty tickets leave the seed of 1 unchanged, so they hash alike even though only
      // the empty one is written.
      if (battleTicket != null && battleTicket.Length != 0) hash ^= battleTicket.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (battleTicket != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(battleTicket);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (battleTicket != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battleTicket);
      }
      return size;
    }

    /// <summary>
    /// A null other changes nothing; otherwise the ticket is overwritten, even with null.
    /// </summary>
    public void MergeFrom(global::snake.game.proto.ReqGetBattle other) {
      if (other == null) {
        return;
      }
      battleTicket = other.battleTicket;
    }

    /// <summary>
    /// ReadTag returns 0 at the end of input. A repeated field 1 keeps the last ticket, and other
    /// field numbers are skipped.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            battleTicket = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
