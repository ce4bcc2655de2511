/*
 * Carries only the id of a cancelled battle, as string field 1. Every method copies, compares,
 * hashes, sizes, writes or reads that single field.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using protobuf;
namespace snake.game.model {
  //Holds information about a cancelled battle challenge 
public class BattleCancelledNotificationTO : IMessage<BattleCancelledNotificationTO>, IEquatable<BattleCancelledNotificationTO>, IDeepCloneable<BattleCancelledNotificationTO> {

  //ID of the battle 
  public string battleId;

  public BattleCancelledNotificationTO() {
      
  }

  /// <summary>
  /// Copies the id string. A null argument throws NullReferenceException.
  /// </summary>
  public BattleCancelledNotificationTO(BattleCancelledNotificationTO other) : this() {
      battleId = other.battleId;
  }

  public BattleCancelledNotificationTO Clone() {
      return new BattleCancelledNotificationTO(this);
  }
    
  public object CloneMessage() {
    return new BattleCancelledNotificationTO(this);
  }

  public override bool Equals(object other) {
      return Equals(other as BattleCancelledNotificationTO);
  }

  public bool Equals(BattleCancelledNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!Comparator.Equals(battleId, other.battleId)) return false;
      return true;
  }

  /// <summary>
  /// Returns 1 when battleId is null or empty. Otherwise it returns 1 XOR the string's hash.
  /// </summary>
  public override int GetHashCode() {
      int hash = 1;
      if (battleId != null && battleId.Length != 0) hash ^= battleId.GetHashCode();
      return hash;
  }

  /// <summary>
  /// Only null suppresses the field, so an empty id is still written as a tag and a zero length.
  /// </summary>
  public void WriteTo(CodedOutputStream output) {
      if (battleId != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteString(battleId);
      }
  }

  /// <summary>
  /// Must use the same null test as WriteTo. For battleId "b1" this returns 1 tag byte + 1 length
  /// byte + 2 chars = 4.
  /// </summary>
  public int CalculateSize() {
      int size = 0;
      if (battleId != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(battleId);
      }
      return size;
  }

  public void MergeFrom(BattleCancelledNotificationTO other) {
      if (other == null) {
        return;
      }
      battleId = other.battleId;
  }

  /// <summary>
  /// Reads until end of input. The last field 1 seen wins, and any other field number is skipped.
  /// </summary>
  public void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 1: {
          battleId = input.ReadString();
          break;
        }
      }
    }
  }
}
} //// package snake.game.model
