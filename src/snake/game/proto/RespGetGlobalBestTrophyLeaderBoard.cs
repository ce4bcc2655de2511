/*
 * Wraps a single optional LeaderBoardTO as field 1 of the global best-trophy leaderboard reply. A
 * null leaderBoard means the field is absent: it is not written, adds no size and leaves the hash
 * at 1. Reading and merging both create an empty LeaderBoardTO on demand and fill it in place, so
 * data for field 1 accumulates into one instance.
 */
using proto = global::Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespGetGlobalBestTrophyLeaderBoard : pb::IMessage<RespGetGlobalBestTrophyLeaderBoard>
      , pb::IMessage, IEquatable<RespGetGlobalBestTrophyLeaderBoard>, pb::IDeepCloneable<RespGetGlobalBestTrophyLeaderBoard> {
    // leader board
    public global::snake.game.model.LeaderBoardTO leaderBoard;

    public RespGetGlobalBestTrophyLeaderBoard() {
    }
    /// <summary>
    /// A null source field stays null; otherwise the copy holds whatever Cloner.Clone returns for
    /// it.
    /// </summary>
    public RespGetGlobalBestTrophyLeaderBoard(RespGetGlobalBestTrophyLeaderBoard other): this() {
      if (other.leaderBoard != null) {
        leaderBoard = protobuf.Cloner.Clone(other.leaderBoard);
      } else {
        leaderBoard = null;
      }
    }

    public RespGetGlobalBestTrophyLeaderBoard Clone() {
      return new RespGetGlobalBestTrophyLeaderBoard(this);
    }

    public object CloneMessage() {
      return new RespGetGlobalBestTrophyLeaderBoard(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetGlobalBestTrophyLeaderBoard);
    }

    public bool Equals(RespGetGlobalBestTrophyLeaderBoard other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(leaderBoard, other.leaderBoard)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      if (leaderBoard != null) {
        hash ^= leaderBoard.GetHashCode();
      }
      return hash;
    }

    public void WriteTo(proto::CodedOutputStream output) {
      if (leaderBoard != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(leaderBoard);
      }
    }

    /// <summary>
    /// For example, a LeaderBoardTO with a 20-byte body costs 22 bytes: the leading 1 is the tag
    /// for field 1, and ComputeMessageSize counts 1 length byte plus the 20 body bytes.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (leaderBoard != null) {
        size += 1 + proto::CodedOutputStream.ComputeMessageSize(leaderBoard);
      }
      return size;
    }

    /// <summary>
    /// Merges into the existing leaderboard instead of replacing it; when other has none, this one
    /// is left unchanged.
    /// </summary>
    public void MergeFrom(RespGetGlobalBestTrophyLeaderBoard other) {
      if (other == null) {
        return;
      }
      if (other.leaderBoard != null) {
        if (leaderBoard == null) {
          leaderBoard = new global::snake.game.model.LeaderBoardTO();
        }
        leaderBoard.MergeFrom(other.leaderBoard);
      }
    }

    /// <summary>
    /// Field numbers other than 1 are skipped. Several field-1 occurrences merge into the same
    /// LeaderBoardTO through ReadMessage.
    /// </summary>
    public void ReadFrom(proto::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            if (leaderBoard == null) {
              leaderBoard = new global::snake.game.model.LeaderBoardTO();
            }
            input.ReadMessage(leaderBoard);
            break;
          }
        }
      }
    }
  }
}
