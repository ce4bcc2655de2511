/*
 * Empty reply message: WriteTo emits nothing, CalculateSize reports 0, and ReadFrom skips every
 * field up to the end of input. Any two non-null instances are equal, and every instance hashes to
 * 1.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Reply to ReqGetLocalLeaderBoard; the client reads no field of it.
  /// </summary>
  public class RespGetLocalLeaderBoard : pb::IMessage<RespGetLocalLeaderBoard> {

    public RespGetLocalLeaderBoard() {
    }

    /// <summary>
    /// There is nothing to copy, so a clone is equal to its source under the rule in Equals.
    /// </summary>
    public RespGetLocalLeaderBoard(RespGetLocalLeaderBoard other) : this() {
    }

    public RespGetLocalLeaderBoard Clone() {
      return new RespGetLocalLeaderBoard(this);
    }

    public object CloneMessage() {
      return new RespGetLocalLeaderBoard(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetLocalLeaderBoard);
    }

    public bool Equals(global::snake.game.proto.RespGetLocalLeaderBoard other) {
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

    public void MergeFrom(global::snake.game.proto.RespGetLocalLeaderBoard other) {
      // The null check is the whole body, because there are no fields to merge.
      if (other == null) {
        return;
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // A zero tag marks the end of input; every other tag is skipped together with its payload by
      // SkipLastField.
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
