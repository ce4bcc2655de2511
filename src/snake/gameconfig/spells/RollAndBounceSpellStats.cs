/*
 * Holds the stats of a roll and bounce spell: the SpellStats base fields plus speedBoost and
 * damageOnCollision, with copy, equality, hashing and protobuf reading and writing.
 * SpellStats.WriteTo writes the base fields, then WriteSubMessageTo adds both own fields in number
 * order. CalculateSubMessageSize must count exactly what WriteSubMessageTo writes, since
 * CalculateSize adds it to the base size. RollAndBounceSpellStatsCreator supplies empty instances.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
  public class RollAndBounceSpellStats : SpellStats, IMessage<RollAndBounceSpellStats>, IEquatable<RollAndBounceSpellStats>, IDeepCloneable<RollAndBounceSpellStats>
  {
      
      /// <summary>
      /// Field 101; 0 means absent on the wire.
      /// </summary>
      public int speedBoost = default(int);
      /// <summary>
      /// Field 102; 0 means absent on the wire.
      /// </summary>
      public int damageOnCollision = default(int);

      public RollAndBounceSpellStats()
      {
      }

      /// <summary>
      /// Copies the three base fields and then both own fields; the id reference is shared.
      /// </summary>
      public RollAndBounceSpellStats(RollAndBounceSpellStats other) :
          this()
      {
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          speedBoost = other.speedBoost;
          
          damageOnCollision = other.damageOnCollision;
      }

      public RollAndBounceSpellStats Clone()
      {
          return new RollAndBounceSpellStats(this);
      }
      
      public override object CloneMessage() {
          return new RollAndBounceSpellStats(this);
      }

      public override bool Equals(object other)
      {
          return Equals(other as RollAndBounceSpellStats);
      }

      public bool Equals(RollAndBounceSpellStats other)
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

          if (speedBoost != other.speedBoost) return false;
          if (damageOnCollision != other.damageOnCollision) return false;

          return true;
      }

      public override int GetHashCode()
      {
          // Seeded with 1 and XORed with each non-default field's hash. speedBoost 4 with
          // damageOnCollision 4 cancel out, so with the other fields at default the hash is 1.
          int hash = 1;
          if (id != null && id.Length != 0) hash ^= id.GetHashCode();
          if (level != 0) hash ^= level.GetHashCode();
          if (durationTicks != 0) hash ^= durationTicks.GetHashCode();

          if (speedBoost != 0) hash ^= speedBoost.GetHashCode();
          if (damageOnCollision != 0) hash ^= damageOnCollision.GetHashCode();

          return hash;
      }

      public override void WriteSubMessageTo(CodedOutputStream output) {
          if (speedBoost != 0)
          {
              // 168, 6 is the varint of tag 808 = 101 << 3 | 0.
              output.WriteRawTag(168, 6);
              output.WriteInt32(speedBoost);
          }

          if (damageOnCollision != 0)
          {
              // 176, 6 is the varint of tag 816 = 102 << 3 | 0, the number matched by case 102 in
              // ReadFrom.
              output.WriteRawTag(176, 6);
              output.WriteInt32(damageOnCollision);
          }

      }

      public override int CalculateSubMessageSize() {
          int size = 0;
          // speedBoost 10 with damageOnCollision 0 gives 2 + 1 = 3 bytes; with both set to 10 it
          // gives 6.
          if (speedBoost != 0)
          {
              size += 2 + CodedOutputStream.ComputeInt32Size(speedBoost);
          }
          if (damageOnCollision != 0)
          {
              size += 2 + CodedOutputStream.ComputeInt32Size(damageOnCollision);
          }

          return size;
      }

      /// <summary>
      /// Takes every field from other, zeros included, rather than only the set ones; a null other
      /// leaves this untouched.
      /// </summary>
      public void MergeFrom(RollAndBounceSpellStats other)
      {
          if (other == null)
          {
              return;
          }
          
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          speedBoost = other.speedBoost;
          
          damageOnCollision = other.damageOnCollision;
      }

      public override void ReadFrom(pb::CodedInputStream input)
      {
          uint tag;
          // Loops until ReadTag returns 0. Fields 101 and 102 may arrive in any order, missing
          // fields keep their current values, and unknown numbers are skipped.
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
                      speedBoost = input.ReadInt32();
                      break;
                  }
                  case 102: {
                      damageOnCollision = input.ReadInt32();
                      break;
                  }
              }
          }
      }
  }
  
  /// <summary>
  /// Returns a new RollAndBounceSpellStats with all fields at defaults.
  /// </summary>
  public class RollAndBounceSpellStatsCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new RollAndBounceSpellStats();
      }
  }
}
