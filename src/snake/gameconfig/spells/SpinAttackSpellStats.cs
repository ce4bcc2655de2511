/*
 * Holds the stats of a spin attack spell: the SpellStats base fields plus damage, with copying,
 * equality, hashing and protobuf reading and writing. Unlike the other spell stats, its extra
 * field uses number 100. SpellStats.WriteTo writes the base fields and then calls
 * WriteSubMessageTo here. CalculateSize sums both size methods the same way, and
 * SpinAttackSpellStatsCreator supplies empty instances.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
  public class SpinAttackSpellStats : SpellStats, IMessage<SpinAttackSpellStats>, IEquatable<SpinAttackSpellStats>, IDeepCloneable<SpinAttackSpellStats>
  {
      
      /// <summary>
      /// Protobuf field 100; the default 0 is neither written nor hashed.
      /// </summary>
      public int damage = default(int);

      public SpinAttackSpellStats()
      {
      }

      /// <summary>
      /// Copies each field in turn; sharing the immutable id string is enough.
      /// </summary>
      public SpinAttackSpellStats(SpinAttackSpellStats other) :
          this()
      {
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          damage = other.damage;
      }

      public SpinAttackSpellStats Clone()
      {
          return new SpinAttackSpellStats(this);
      }
      
      public override object CloneMessage() {
          return new SpinAttackSpellStats(this);
      }

      public override bool Equals(object other)
      {
          return Equals(other as SpinAttackSpellStats);
      }

      public bool Equals(SpinAttackSpellStats other)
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

          if (damage != other.damage) return false;

          return true;
      }

      public override int GetHashCode()
      {
          // Seeded with 1 and XORed with each non-default field's hash: damage 12 alone gives 1 ^
          // 12 = 13.
          int hash = 1;
          if (id != null && id.Length != 0) hash ^= id.GetHashCode();
          if (level != 0) hash ^= level.GetHashCode();
          if (durationTicks != 0) hash ^= durationTicks.GetHashCode();

          if (damage != 0) hash ^= damage.GetHashCode();

          return hash;
      }

      public override void WriteSubMessageTo(CodedOutputStream output) {
          if (damage != 0)
          {
              // 160, 6 is the varint of tag 800 = 100 << 3 | 0, which case 100 in ReadFrom
              // matches.
              output.WriteRawTag(160, 6);
              output.WriteInt32(damage);
          }

      }

      public override int CalculateSubMessageSize() {
          int size = 0;
          if (damage != 0)
          {
              // The tag takes 2 bytes, then the value: damage 12 totals 3 bytes, and a negative
              // damage totals 12, since negative int32 values take ten bytes.
              size += 2 + CodedOutputStream.ComputeInt32Size(damage);
          }

          return size;
      }

      /// <summary>
      /// Replaces every field with other's, zeros and null included; null other changes nothing.
      /// </summary>
      public void MergeFrom(SpinAttackSpellStats other)
      {
          if (other == null)
          {
              return;
          }
          
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          damage = other.damage;
      }

      public override void ReadFrom(pb::CodedInputStream input)
      {
          uint tag;
          // Reads until ReadTag returns 0. Fields not present keep their values, the last copy of
          // a repeated number wins, and numbers 101 and 102 from other spell stats types are
          // skipped.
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

                  case 100: {
                      damage = input.ReadInt32();
                      break;
                  }
              }
          }
      }
  }
  
  /// <summary>
  /// Returns a new SpinAttackSpellStats with all fields at their defaults.
  /// </summary>
  public class SpinAttackSpellStatsCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new SpinAttackSpellStats();
      }
  }
}
