/*
 * Holds the stats of a poison cloud spell: the SpellStats base fields plus dotDamageAmount, with
 * copying, equality, hashing and protobuf reading and writing. SpellStats.WriteTo writes id, level
 * and durationTicks and then calls WriteSubMessageTo here. CalculateSize adds
 * CalculateSubMessageSize to the base size in the same way. ReadFrom decodes base and own fields
 * together, and PoisonCloudSpellStatsCreator makes empty instances.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
  public class PoisonCloudSpellStats : SpellStats, IMessage<PoisonCloudSpellStats>, IEquatable<PoisonCloudSpellStats>, IDeepCloneable<PoisonCloudSpellStats>
  {
      
      /// <summary>
      /// Carried as field 101, the same number MissileRainSpellStats uses for damage; numbers need
      /// only be unique within one type.
      /// </summary>
      public int dotDamageAmount = default(int);

      public PoisonCloudSpellStats()
      {
      }

      /// <summary>
      /// Field-by-field copy; the id string reference is shared, which is enough because strings
      /// are immutable.
      /// </summary>
      public PoisonCloudSpellStats(PoisonCloudSpellStats other) :
          this()
      {
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          dotDamageAmount = other.dotDamageAmount;
      }

      public PoisonCloudSpellStats Clone()
      {
          return new PoisonCloudSpellStats(this);
      }
      
      public override object CloneMessage() {
          return new PoisonCloudSpellStats(this);
      }

      public override bool Equals(object other)
      {
          return Equals(other as PoisonCloudSpellStats);
      }

      public bool Equals(PoisonCloudSpellStats other)
      {
          if (object.ReferenceEquals(other, null))
          {
              return false;
          }
          if (object.ReferenceEquals(other, this))
          {
              return true;
          }
          
          
          if (!protobuf.Comparator.Equals(id, other.id)) return false;
          if (level != other.level) return false;
          if (durationTicks != other.durationTicks) return false;

          if (dotDamageAmount != other.dotDamageAmount) return false;

          return true;
      }

      public override int GetHashCode()
      {
          // XOR of the hashes of the non-default fields, seeded with 1: dotDamageAmount 7 alone
          // gives 1 ^ 7 = 6.
          int hash = 1;
          if (id != null && id.Length != 0) hash ^= id.GetHashCode();
          if (level != 0) hash ^= level.GetHashCode();
          if (durationTicks != 0) hash ^= durationTicks.GetHashCode();

          if (dotDamageAmount != 0) hash ^= dotDamageAmount.GetHashCode();

          return hash;
      }

      public override void WriteSubMessageTo(CodedOutputStream output) {
          if (dotDamageAmount != 0)
          {
              // Bytes 168, 6 encode tag 808, that is 101 << 3 with wire type 0, matching case 101
              // in ReadFrom.
              output.WriteRawTag(168, 6);
              output.WriteInt32(dotDamageAmount);
          }

      }

      public override int CalculateSubMessageSize() {
          int size = 0;
          if (dotDamageAmount != 0)
          {
              // Two bytes of tag plus the varint: an amount of 300 takes 2 + 2 = 4 bytes.
              size += 2 + CodedOutputStream.ComputeInt32Size(dotDamageAmount);
          }

          return size;
      }

      /// <summary>
      /// Every field is overwritten, so zeros in other replace non-zero values here; null other is
      /// ignored.
      /// </summary>
      public void MergeFrom(PoisonCloudSpellStats other)
      {
          if (other == null)
          {
              return;
          }
          
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          dotDamageAmount = other.dotDamageAmount;
      }

      public override void ReadFrom(pb::CodedInputStream input)
      {
          uint tag;
          // Stops when ReadTag returns 0. Unread fields keep their existing values, the last copy
          // of a repeated number wins, and unmatched numbers are skipped.
          while ((tag = input.ReadTag()) != 0)
          {
              switch (pb::WireFormat.GetTagFieldNumber(tag))
              {
                  default:
                      input.SkipLastField();
                      break;
                  case 1: {
                      id = input.ReadString();
                      break;
                  }
                  case 3: {
                      level = input.ReadInt32();
                      break;
                  }
                  case 8: {
                      durationTicks = input.ReadInt32();
                      break;
                  }

                  case 101: {
                      dotDamageAmount = input.ReadInt32();
                      break;
                  }
              }
          }
      }
  }
  
  /// <summary>
  /// Returns a new PoisonCloudSpellStats with all fields at their defaults.
  /// </summary>
  public class PoisonCloudSpellStatsCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new PoisonCloudSpellStats();
      }
  }
}
