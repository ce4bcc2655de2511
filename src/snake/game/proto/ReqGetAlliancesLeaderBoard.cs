/*
 * Defines a protobuf request with no fields. It encodes to zero bytes, any two instances are equal
 * and hash to 1, and cloning or merging copies nothing.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqGetAlliancesLeaderBoard : pb::IMessage<ReqGetAlliancesLeaderBoard> {
    public ReqGetAlliancesLeaderBoard() {
    }

    public ReqGetAlliancesLeaderBoard(ReqGetAlliancesLeaderBoard other) : this() {
    }

    public ReqGetAlliancesLeaderBoard Clone() {
      return new ReqGetAlliancesLeaderBoard(this);
    }

    public object CloneMessage() {
      return new ReqGetAlliancesLeaderBoard(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetAlliancesLeaderBoard);
    }

    /// <summary>
    /// Null is the only input that compares unequal, and that includes objects of other types,
    /// which the as cast turns into null. Any other instance is equal because there is nothing to
    /// compare.
    /// </summary>
    public bool Equals(global::snake.game.proto.ReqGetAlliancesLeaderBoard other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
    }

    public int CalculateSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqGetAlliancesLeaderBoard other) {
      if (other == null) {
        return;
      }
    }

    /// <summary>
    /// Still consumes the input tag by tag until ReadTag returns 0, skipping each field, so any
    /// fields in the payload are read and discarded.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
