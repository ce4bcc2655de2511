/*
 * Holds the stats of a speed boost spell: the SpellStats base fields plus
 * reducedAutoAttackCooldownPercentage, with copying, equality, hashing and protobuf reading and
 * writing. The extra field uses number 102 and leaves 101 unused. A 101 field in the input is
 * therefore skipped by ReadFrom. SpellStats.WriteTo and CalculateSize combine the base part with
 * WriteSubMessageTo and CalculateSubMessageSize here, and SpeedBoostSpellStatsCreator builds empty
 * instances.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
  public class SpeedBoostSpellStats : SpellStats, IMessage<SpeedBoostSpellStats>, IEquatable<SpeedBoostSpellStats>, IDeepCloneable<SpeedBoostSpellStats>
  {
      
      /// <summary>
      /// Protobuf field 102; a value of 0 is not written and adds nothing to the hash.
      /// </summary>
      public int reducedAutoAttackCooldownPercentage = default(int);

      public SpeedBoostSpellStats()
      {
      }

      /// <summary>
      /// Copies each field; the shared id reference needs no deep copy because strings are
      /// immutable.
      /// </summary>
      public SpeedBoostSpellStats(SpeedBoostSpellStats other) :
          this()
      {
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          reducedAutoAttackCooldownPercentage = other.reducedAutoAttackCooldownPercentage;
      }

      public SpeedBoostSpellStats Clone()
      {
          return new SpeedBoostSpellStats(this);
      }
      
      public override object CloneMessage() {
          return new SpeedBoostSpellStats(this);
      }

      public override bool Equals(object other)
      {
          return Equals(other as SpeedBoostSpellStats);
      }

      public bool Equals(SpeedBoostSpellStats other)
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

          if (reducedAutoAttackCooldownPercentage != other.reducedAutoAttackCooldownPercentage) return false;

          return true;
      }

      public override int GetHashCode()
      {
          // 1 XOR the hash of each non-default field: a percentage of 25 alone gives 1 ^ 25 = 24.
          int hash = 1;
          if (id != null && id.Length != 0) hash ^= id.GetHashCode();
          if (level != 0) hash ^= level.GetHashCode();
          if (durationTicks != 0) hash ^= durationTicks.GetHashCode();

          if (reducedAutoAttackCooldownPercentage != 0) hash ^= reducedAutoAttackCooldownPercentage.GetHashCode();

          return hash;
      }

      public override void WriteSubMessageTo(CodedOutputStream output) {
          if (reducedAutoAttackCooldownPercentage != 0)
          {
              // 176, 6 is the varint of tag 816, which is field 102 with wire type 0, as read by
              // case 102 below.
              output.WriteRawTag(176, 6);
              output.WriteInt32(reducedAutoAttackCooldownPercentage);
          }

      }

      public override int CalculateSubMessageSize() {
          int size = 0;
          if (reducedAutoAttackCooldownPercentage != 0)
          {
              // Two tag bytes plus the value: 25 needs one varint byte, so 3 in all; a value of
              // 200 needs two, so 4.
              size += 2 + CodedOutputStream.ComputeInt32Size(reducedAutoAttackCooldownPercentage);
          }

          return size;
      }

      /// <summary>
      /// Copies all fields from other unconditionally, so zeros overwrite; null other is a no-op.
      /// </summary>
      public void MergeFrom(SpeedBoostSpellStats other)
      {
          if (other == null)
          {
              return;
          }
          
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          reducedAutoAttackCooldownPercentage = other.reducedAutoAttackCooldownPercentage;
      }

      public override void ReadFrom(pb::CodedInputStream input)
      {
          uint tag;
          // Runs until ReadTag returns 0. Absent fields are left as they were, and field 101 falls
          // into the default case and is skipped.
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

                  // Only number 102 maps to the extra field; any other value stays with the
                  // caller's earlier setting.
                  case 102: {
                      reducedAutoAttackCooldownPercentage = input.ReadInt32();
                      break;
                  }
              }
          }
      }
  }
  
  /// <summary>
  /// Returns a new SpeedBoostSpellStats with every field at its default.
  /// </summary>
  public class SpeedBoostSpellStatsCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new SpeedBoostSpellStats();
      }
  }
}
