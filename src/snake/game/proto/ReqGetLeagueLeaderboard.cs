/*
 * Holds a request for a slice of the league leaderboard, given as a starting position and an
 * amount, in protobuf wire format. WriteTo and CalculateSize both leave out zero fields, so their
 * results must stay in step, and ReadFrom reads the same tags back.
 */
using Google.Protobuf;
using System;

using snake.game;

namespace snake.game.proto {
  public class ReqGetLeagueLeaderboard : IMessage<ReqGetLeagueLeaderboard>, System.IEquatable<ReqGetLeagueLeaderboard>, IDeepCloneable<ReqGetLeagueLeaderboard> {

    public int startingPosition;

    public int amount;

    public ReqGetLeagueLeaderboard() {}
    public ReqGetLeagueLeaderboard(ReqGetLeagueLeaderboard other) : this() {
      startingPosition = other.startingPosition;
      amount = other.amount;
    }
    public ReqGetLeagueLeaderboard Clone() {
      return new ReqGetLeagueLeaderboard(this);
    }
    public object CloneMessage() {
      return new ReqGetLeagueLeaderboard(this);
    }
    public override bool Equals(object other) {
             return Equals(other as ReqGetLeagueLeaderboard);
    }

    public bool Equals(ReqGetLeagueLeaderboard other) {
	if (ReferenceEquals(other, null)) {
	    return false;
	}
	if (ReferenceEquals(other, this)) {
	    return true;
	}
	if (startingPosition != other.startingPosition) return false;
	if (amount != other.amount) return false;
	return true;
    }
    public override int GetHashCode() {
      var hash = 1;
      // Zero fields are left out of the hash, just as they are left off the wire; for example,
      // values 0 and 5 give 1 ^ 5 = 4.
      if (startingPosition != 0) hash ^= startingPosition.GetHashCode();
      if (amount != 0) hash ^= amount.GetHashCode();
      return hash;
    }
    public void WriteTo(CodedOutputStream output) {
      // A zero value is not written, so a reader finds no field and keeps the default of zero.
      if (startingPosition != 0) {
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteInt32(startingPosition);
      }
      if (amount != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(amount);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (startingPosition != 0) {
        // The tag takes one byte because field numbers below 16 fit in one varint byte. A value of
        // 300 adds two bytes, for a total of 3, and any negative value adds ten.
        size += 1 + CodedOutputStream.ComputeInt32Size(startingPosition);
      }
      if (amount != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(amount);
      }
      return size;
    }
    public void MergeFrom(ReqGetLeagueLeaderboard other) {
      if (other == null) {
        return;
      }
      // Both fields are overwritten, even when the other message holds zero.
      startingPosition = other.startingPosition;
      amount = other.amount;
    }
    public void ReadFrom(CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field that appears twice
      // keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Unknown field numbers are skipped, so newer senders do not break this reader.
            input.SkipLastField();
            break;
          case 1: {
            startingPosition = input.ReadInt32();
            break;
          }
          case 2: {
            amount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
