/*
 * Defines a protobuf request with no fields, so its encoding is empty and its size is 0. All
 * instances are equal and hash to 1, and Clone and MergeFrom carry no data.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqGetGlobalBestTrophyLeaderBoard : pb::IMessage<ReqGetGlobalBestTrophyLeaderBoard> {
    public ReqGetGlobalBestTrophyLeaderBoard() {
    }

    public ReqGetGlobalBestTrophyLeaderBoard(ReqGetGlobalBestTrophyLeaderBoard other) : this() {
    }

    public ReqGetGlobalBestTrophyLeaderBoard Clone() {
      return new ReqGetGlobalBestTrophyLeaderBoard(this);
    }

    public object CloneMessage() {
      return new ReqGetGlobalBestTrophyLeaderBoard(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetGlobalBestTrophyLeaderBoard);
    }

    /// <summary>
    /// Returns false only for null, which also covers objects of another type through the as cast
    /// in Equals(object).
    /// </summary>
    public bool Equals(global::snake.game.proto.ReqGetGlobalBestTrophyLeaderBoard other) {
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

    public void MergeFrom(global::snake.game.proto.ReqGetGlobalBestTrophyLeaderBoard other) {
      if (other == null) {
        return;
      }
    }

    /// <summary>
    /// Every tag read is skipped, so fields sent by a peer are consumed and dropped; the loop ends
    /// when ReadTag returns 0.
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
