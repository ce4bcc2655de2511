/*
 * Holds a spawn point's taken flag and position as a hand-written Protocol Buffers message, with
 * support for copying, equality, sizing and reading and writing the wire format. Fields left at
 * their default (false, null) are not written and add nothing to the hash. CalculateSize must
 * match WriteTo byte for byte, because length-prefixed embedding of this message depends on it.
 */
using Google.Protobuf;
using protobuf;
using System;
using snake.gameconfig;
using pb = global::Google.Protobuf;

namespace snake.model
{
  //Google.Protobuf implementation
  public class HeroSpawnPointTO : Google.Protobuf.IMessage<HeroSpawnPointTO>, Google.Protobuf.IMessage, IEquatable<HeroSpawnPointTO>, Google.Protobuf.IDeepCloneable<HeroSpawnPointTO>
{
    public bool isTaken;
    public snake.gameconfig.LongPosition position;

    public HeroSpawnPointTO() {
    }

    /// <summary>
    /// This copy constructor backs Clone and CloneMessage. It hands position to
    /// protobuf.Cloner.Clone rather than assigning the other instance's reference, and a null
    /// position stays null.
    /// </summary>
    public HeroSpawnPointTO(HeroSpawnPointTO other) : this() {
      isTaken = other.isTaken;
      if (other.position != null) {
        position = protobuf.Cloner.Clone<snake.gameconfig.LongPosition>(other.position);
      } else {
        position = null;
      }
    }

    public HeroSpawnPointTO Clone() {
      return new HeroSpawnPointTO(this);
    }

    public object CloneMessage() {
      return new HeroSpawnPointTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as HeroSpawnPointTO);
    }

    public bool Equals(HeroSpawnPointTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (isTaken != other.isTaken) {
        return false;
      }
      if (!protobuf.Comparator.Equals<snake.gameconfig.LongPosition>(position, other.position)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (isTaken != false) {
        hash ^= isTaken.GetHashCode();
      }
      if (position != null) {
        hash ^= position.GetHashCode();
      }
      return hash;
    }

      public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (isTaken != false) {
        // Tag 8 is field 1 with varint wire type (1 << 3 | 0). Tag 18 below is field 2,
        // length-delimited (2 << 3 | 2).
        output.WriteRawTag(8);
        output.WriteBool(isTaken);
      }
      if (position != null) {
        output.WriteRawTag(18);
        output.WriteMessage(position);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (isTaken != false) {
        // One tag byte plus one byte for the encoded bool.
        size += 1 + 1;
      }
      if (position != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(position);
      }
      return size;
    }
    public void MergeFrom(HeroSpawnPointTO other) {
      if (other == null) {
        return;
      }
      isTaken = other.isTaken;
      // Merges into the existing position rather than replacing it, and creates one first when
      // this side has none.
      if (other.position != null) {
        if (position == null) {
          position = new snake.gameconfig.LongPosition();
        }
        position.MergeFrom(other.position);
		
      }
      
      
    }
      public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // A zero tag ends the loop. Field numbers other than 1 and 2 are skipped rather than
      // rejected.
      while ((tag = input.ReadTag()) != 0) {
        if (pb::WireFormat.GetTagFieldNumber(tag) == 1) {
          isTaken = input.ReadBool();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 2) {
          if (position == null) {
            position = new snake.gameconfig.LongPosition();
          }
		  input.ReadMessage(position);
          continue;
        }
        input.SkipLastField();
      }
    }
  
}
}
