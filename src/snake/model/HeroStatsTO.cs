/*
 * Carries a hero's combat and movement stats as a hand-written Protocol Buffers message: ten
 * scalar fields with copying, equality, hashing, sizing and wire encoding. The field numbers are
 * not contiguous (1, 2, 8–10, 12–15, 17). When a field is added or renumbered, the WriteTo tags,
 * the CalculateSize costs and the ReadFrom cases must be changed together. Zero and false values
 * are never written, so a reader that finds a field absent leaves that member as it was.
 */
using Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;

namespace snake.model
{
  //Google.Protobuf implementation
  public class HeroStatsTO : Google.Protobuf.IMessage<HeroStatsTO>, Google.Protobuf.IMessage, IEquatable<HeroStatsTO>, Google.Protobuf.IDeepCloneable<HeroStatsTO>
{
    public int health;
    public int heroSpeed;
    public int attackPower;
    public int defencePower;
    public long attackRange;
    public int attackCooldownTicks;
    public int shieldEndTick;
    public bool isStopped;
    public bool isInvisible;
    public bool isImmune;

    public HeroStatsTO() {
    }

    /// <summary>
    /// A member-wise copy is enough here: every field is a value type, so the clone shares no state
    /// with the source.
    /// </summary>
    public HeroStatsTO(HeroStatsTO other) : this() {
      health = other.health;
      heroSpeed = other.heroSpeed;
      attackPower = other.attackPower;
      defencePower = other.defencePower;
      attackRange = other.attackRange;
      attackCooldownTicks = other.attackCooldownTicks;
      shieldEndTick = other.shieldEndTick;
      isStopped = other.isStopped;
      isInvisible = other.isInvisible;
      isImmune = other.isImmune;
    }

    public HeroStatsTO Clone() {
      return new HeroStatsTO(this);
    }

    public object CloneMessage() {
      return new HeroStatsTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as HeroStatsTO);
    }

    /// <summary>
    /// Compares all ten fields in declaration order and stops at the first mismatch.
    /// </summary>
    public bool Equals(HeroStatsTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (health != other.health) {
        return false;
      }
      if (heroSpeed != other.heroSpeed) {
        return false;
      }
      if (attackPower != other.attackPower) {
        return false;
      }
      if (defencePower != other.defencePower) {
        return false;
      }
      if (attackRange != other.attackRange) {
        return false;
      }
      if (attackCooldownTicks != other.attackCooldownTicks) {
        return false;
      }
      if (shieldEndTick != other.shieldEndTick) {
        return false;
      }
      if (isStopped != other.isStopped) {
        return false;
      }
      if (isInvisible != other.isInvisible) {
        return false;
      }
      if (isImmune != other.isImmune) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// XORs the hashes of non-default fields into a seed of 1. Defaults are skipped, so an
    /// all-default instance hashes to 1, and equal instances still hash alike because Equals
    /// compares the same values.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (health != 0) {
        hash ^= health.GetHashCode();
      }
      if (heroSpeed != 0) {
        hash ^= heroSpeed.GetHashCode();
      }
      if (attackPower != 0) {
        hash ^= attackPower.GetHashCode();
      }
      if (defencePower != 0) {
        hash ^= defencePower.GetHashCode();
      }
      if (attackRange != 0L) {
        hash ^= attackRange.GetHashCode();
      }
      if (attackCooldownTicks != 0) {
        hash ^= attackCooldownTicks.GetHashCode();
      }
      if (shieldEndTick != 0) {
        hash ^= shieldEndTick.GetHashCode();
      }
      if (isStopped != false) {
        hash ^= isStopped.GetHashCode();
      }
      if (isInvisible != false) {
        hash ^= isInvisible.GetHashCode();
      }
      if (isImmune != false) {
        hash ^= isImmune.GetHashCode();
      }
      return hash;
    }

      public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (health != 0) {
        // Each tag is the field number shifted left three bits, combined with wire type 0
        // (varint). Field 1 gives 8, field 8 gives 64 and field 15 gives 120.
        output.WriteRawTag(8);
        output.WriteInt32(health);
      }
      if (heroSpeed != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(heroSpeed);
      }
      if (attackPower != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(attackPower);
      }
      if (defencePower != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(defencePower);
      }
      if (attackRange != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(attackRange);
      }
      if (attackCooldownTicks != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(attackCooldownTicks);
      }
      if (shieldEndTick != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(shieldEndTick);
      }
      if (isStopped != false) {
        output.WriteRawTag(112);
        output.WriteBool(isStopped);
      }
      if (isInvisible != false) {
        output.WriteRawTag(120);
        output.WriteBool(isInvisible);
      }
      if (isImmune != false) {
        // Field 17 gives tag 136, which needs two varint bytes. The first is 136 & 127 = 8 with
        // the continuation bit set, which is 136; the second is 136 >> 7 = 1.
        output.WriteRawTag(136, 1);
        output.WriteBool(isImmune);
      }
    }

    /// <summary>
    /// Must mirror WriteTo exactly: each field that is present costs its tag bytes plus the varint
    /// length of its value.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (health != 0) {
        // ComputeInt32Size gives 1 byte for values 0–127 and more for larger ones. Negative values
        // take 10 bytes because they are sign-extended to 64 bits. For example, health = 300 costs
        // 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(health);
      }
      if (heroSpeed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(heroSpeed);
      }
      if (attackPower != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(attackPower);
      }
      if (defencePower != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(defencePower);
      }
      if (attackRange != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(attackRange);
      }
      if (attackCooldownTicks != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(attackCooldownTicks);
      }
      if (shieldEndTick != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(shieldEndTick);
      }
      if (isStopped != false) {
        size += 1 + 1;
      }
      if (isInvisible != false) {
        size += 1 + 1;
      }
      if (isImmune != false) {
        // Two tag bytes for field 17, as written in WriteTo, plus one byte for the bool.
        size += 2 + 1;
      }
      return size;
    }
    /// <summary>
    /// Overwrites every field from other, including zeros and false values, so after the call all
    /// members equal the other instance's. A null other changes nothing.
    /// </summary>
    public void MergeFrom(HeroStatsTO other) {
      if (other == null) {
        return;
      }
      health = other.health;
      heroSpeed = other.heroSpeed;
      attackPower = other.attackPower;
      defencePower = other.defencePower;
      attackRange = other.attackRange;
      attackCooldownTicks = other.attackCooldownTicks;
      shieldEndTick = other.shieldEndTick;
      isStopped = other.isStopped;
      isInvisible = other.isInvisible;
      isImmune = other.isImmune;
      
      
    }
      public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Dispatches on field number only: each match reads the value and continues, and a zero tag
      // ends the loop. Field numbers not listed here (3–7, 11, 16 or anything above 17) are
      // skipped rather than rejected.
      while ((tag = input.ReadTag()) != 0) {
        if (pb::WireFormat.GetTagFieldNumber(tag) == 1) {
          health = input.ReadInt32();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 2) {
          heroSpeed = input.ReadInt32();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 8) {
          attackPower = input.ReadInt32();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 9) {
          defencePower = input.ReadInt32();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 10) {
          attackRange = input.ReadInt64();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 12) {
          attackCooldownTicks = input.ReadInt32();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 13) {
          shieldEndTick = input.ReadInt32();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 14) {
          isStopped = input.ReadBool();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 15) {
          isInvisible = input.ReadBool();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 17) {
          isImmune = input.ReadBool();
          continue;
        }
        input.SkipLastField();
      }
    }
  
}
}
