/*
 * Records progress in one battle mode: the mode enum, coins gained, a 64-bit initial start time
 * and a count of battles played. These are stored as field numbers 1, 3, 4 and 5; no method uses
 * number 2, so ReadFrom skips a field 2 in input. Every field is a value type, so copying and
 * merging are plain assignments. WriteTo and CalculateSize both emit a field only when it differs
 * from zero or the enum default.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using protobuf;
using snake.gameconfig;
namespace snake.game.model {
  //Holds information about the battle mode progress
public class BattleModeProgressTO : IMessage<BattleModeProgressTO>, IEquatable<BattleModeProgressTO>, IDeepCloneable<BattleModeProgressTO> {

  //The battle mode the progress belongs to 
  public BattleModeType battleMode;

  //Amount of coins gained so far 
  public int coinsGained;

  //The start time of the first battle 
  public long initialStartTime;

  //The amount of battles that have been played 
  public int timesPlayed;

  public BattleModeProgressTO() {
      
  }

  /// <summary>
  /// Copies all four value fields. A null argument throws NullReferenceException.
  /// </summary>
  public BattleModeProgressTO(BattleModeProgressTO other) : this() {
      battleMode = other.battleMode;
      coinsGained = other.coinsGained;
      initialStartTime = other.initialStartTime;
      timesPlayed = other.timesPlayed;
  }

  public BattleModeProgressTO Clone() {
      return new BattleModeProgressTO(this);
  }
    
  public object CloneMessage() {
    return new BattleModeProgressTO(this);
  }

  public override bool Equals(object other) {
      return Equals(other as BattleModeProgressTO);
  }

  /// <summary>
  /// Checks the fields in declaration order and stops at the first mismatch. Null gives false and
  /// the same reference gives true.
  /// </summary>
  public bool Equals(BattleModeProgressTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (battleMode != other.battleMode) return false;
      if (coinsGained != other.coinsGained) return false;
      if (initialStartTime != other.initialStartTime) return false;
      if (timesPlayed != other.timesPlayed) return false;
      return true;
  }

  /// <summary>
  /// Starts at 1 and XORs in each non-default field's hash. An instance with all fields zero hashes
  /// to 1.
  /// </summary>
  public override int GetHashCode() {
      int hash = 1;
      if (battleMode != default(BattleModeType)) hash ^= battleMode.GetHashCode();
      if (coinsGained != 0) hash ^= coinsGained.GetHashCode();
      if (initialStartTime != 0L) hash ^= initialStartTime.GetHashCode();
      if (timesPlayed != 0) hash ^= timesPlayed.GetHashCode();
      return hash;
  }

  public void WriteTo(CodedOutputStream output) {
      if (battleMode != default(BattleModeType)) {
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteEnum((int) battleMode);
      }
      // Field number 3 follows 1 directly, with no 2 written here. These numbers must match the
      // cases in ReadFrom.
      if (coinsGained != 0) {
        output.WriteTag(3, WireFormat.WireType.Varint);
        output.WriteInt32(coinsGained);
      }
      if (initialStartTime != 0L) {
        output.WriteTag(4, WireFormat.WireType.Varint);
        // The start time is written as a 64-bit varint, so a large value can take up to 10 bytes.
        output.WriteInt64(initialStartTime);
      }
      if (timesPlayed != 0) {
        output.WriteTag(5, WireFormat.WireType.Varint);
        output.WriteInt32(timesPlayed);
      }
  }

  /// <summary>
  /// Each non-default field adds one tag byte plus its varint size. For example, initialStartTime =
  /// 1000000 needs 3 bytes and adds 4, and timesPlayed = 5 adds 2.
  /// </summary>
  public int CalculateSize() {
      int size = 0;
      if (battleMode != default(BattleModeType)) {
        size += 1 + CodedOutputStream.ComputeEnumSize((int) battleMode);
      }
      if (coinsGained != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(coinsGained);
      }
      if (initialStartTime != 0L) {
        size += 1 + CodedOutputStream.ComputeInt64Size(initialStartTime);
      }
      if (timesPlayed != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(timesPlayed);
      }
      return size;
  }

  /// <summary>
  /// A null source is ignored. Otherwise all four fields are overwritten, including with zeros from
  /// the source.
  /// </summary>
  public void MergeFrom(BattleModeProgressTO other) {
      if (other == null) {
        return;
      }
      battleMode = other.battleMode;
      coinsGained = other.coinsGained;
      initialStartTime = other.initialStartTime;
      timesPlayed = other.timesPlayed;
  }

  /// <summary>
  /// Dispatches field numbers 1, 3, 4 and 5. Anything else, including 2, falls to the default case
  /// and is skipped.
  /// </summary>
  public void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 1: {
          battleMode = (BattleModeType) input.ReadEnum();
          break;
        }
        case 3: {
          coinsGained = input.ReadInt32();
          break;
        }
        case 4: {
          initialStartTime = input.ReadInt64();
          break;
        }
        case 5: {
          timesPlayed = input.ReadInt32();
          break;
        }
      }
    }
  }
}
} //// package snake.game.model
