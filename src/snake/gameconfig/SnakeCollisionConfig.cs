/*
 * Carries four integer collision settings and encodes them as protobuf varint fields 1, 2, 3 and
 * 5. Field 4 is neither written nor read, so ReadFrom skips it like any other unknown field. Each
 * field is omitted from the output when it is zero, and CalculateSize mirrors WriteTo so that a
 * parent's length prefix matches. Copy, merge, equality and hashing all work field by field, with
 * no nested objects.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;

namespace snake.gameconfig {

  public class SnakeCollisionConfig : IMessage<SnakeCollisionConfig>, IEquatable<SnakeCollisionConfig>, IDeepCloneable<SnakeCollisionConfig> {

    public int snakeCollisionDamagePercentage;
    public int durationInTick;
    public int collisionReducedSpeed;
    public int bounceFactor;

    public SnakeCollisionConfig(){}

    /// <summary>
    /// All four fields are ints, so the copy shares nothing with other.
    /// </summary>
    public SnakeCollisionConfig(SnakeCollisionConfig other) : this() {
      snakeCollisionDamagePercentage = other.snakeCollisionDamagePercentage;
      durationInTick = other.durationInTick;
      collisionReducedSpeed = other.collisionReducedSpeed;
      bounceFactor = other.bounceFactor;
    }

    public SnakeCollisionConfig Clone() {
      return new SnakeCollisionConfig(this);
    }

    public object CloneMessage() {
      return new SnakeCollisionConfig(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SnakeCollisionConfig);
    }

    public bool Equals(SnakeCollisionConfig other) {
      if(ReferenceEquals(other, null)) return false;
      if(ReferenceEquals(other, this)) return true;
      if(snakeCollisionDamagePercentage != other.snakeCollisionDamagePercentage) return false;
      if(durationInTick != other.durationInTick) return false;
      if(collisionReducedSpeed != other.collisionReducedSpeed) return false;
      if(bounceFactor != other.bounceFactor) return false;
      return true;
    }

    /// <summary>
    /// Zero fields are skipped, so an all-zero config hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int result = 1;
      if (snakeCollisionDamagePercentage != 0) result ^= snakeCollisionDamagePercentage.GetHashCode();
      if (durationInTick != 0) result ^= durationInTick.GetHashCode();
      if (collisionReducedSpeed != 0) result ^= collisionReducedSpeed.GetHashCode();
      if (bounceFactor != 0) result ^= bounceFactor.GetHashCode();
      return result;
    }

    /// <summary>
    /// Zero is the default on read, so writing nothing for a zero field still reads back as zero.
    /// </summary>
    public void WriteTo(CodedOutputStream output) {
      if (snakeCollisionDamagePercentage != 0) {
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteInt32(snakeCollisionDamagePercentage);
      }
      if (durationInTick != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(durationInTick);
      }
      if (collisionReducedSpeed != 0) {
        output.WriteTag(3, WireFormat.WireType.Varint);
        output.WriteInt32(collisionReducedSpeed);
      }
      if (bounceFactor != 0) {
        output.WriteTag(5, WireFormat.WireType.Varint);
        output.WriteInt32(bounceFactor);
      }
    }

    /// <summary>
    /// Tags for fields 1 to 5 take one byte each. durationInTick 20 costs 1 + 1 = 2 bytes, 300
    /// costs 1 + 2 = 3, and any negative value costs 1 + 10.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (snakeCollisionDamagePercentage != 0) {
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(snakeCollisionDamagePercentage);
      }
      if (durationInTick != 0) {
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(durationInTick);
      }
      if (collisionReducedSpeed != 0) {
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeInt32Size(collisionReducedSpeed);
      }
      if (bounceFactor != 0) {
        size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeInt32Size(bounceFactor);
      }
      return size;
    }

    /// <summary>
    /// Overwrites all four fields, zeros included, so afterwards this object equals other.
    /// </summary>
    public void MergeFrom(SnakeCollisionConfig other) {
      if(other == null){
        return;
      }
      snakeCollisionDamagePercentage = other.snakeCollisionDamagePercentage;
      durationInTick = other.durationInTick;
      collisionReducedSpeed = other.collisionReducedSpeed;
      bounceFactor = other.bounceFactor;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0. A repeated field number keeps its last value, and
      // field 4, like any unmatched number, goes to SkipLastField.
      while((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            snakeCollisionDamagePercentage = input.ReadInt32();
            break;
          case 2:
            durationInTick = input.ReadInt32();
            break;
          case 3:
            collisionReducedSpeed = input.ReadInt32();
            break;
          case 5:
            bounceFactor = input.ReadInt32();
            break;
        }
      }
    }
  }
}
