/*
 * Holds the stats of a missile rain spell: the id, level and durationTicks inherited from
 * SpellStats plus a damage value, with copying, equality, hashing and protobuf reading and
 * writing. SpellStats.WriteTo writes the base fields first and then calls WriteSubMessageTo here
 * for damage. SpellStats.CalculateSize likewise adds CalculateSubMessageSize, so those two methods
 * must change together. ReadFrom fills base and own fields from one stream.
 * MissileRainSpellStatsCreator supplies empty instances to code that only holds the creator.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
  public class MissileRainSpellStats : SpellStats, IMessage<MissileRainSpellStats>, IEquatable<MissileRainSpellStats>, IDeepCloneable<MissileRainSpellStats>
  {
      
      /// <summary>
      /// Carried as protobuf field 101; 0 is its default, so it is neither written nor counted in
      /// the hash.
      /// </summary>
      public int damage = default(int);

      public MissileRainSpellStats()
      {
      }

      /// <summary>
      /// Copies each field in turn; id is an immutable string, so sharing the reference is enough.
      /// </summary>
      public MissileRainSpellStats(MissileRainSpellStats other) :
          this()
      {
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

          damage = other.damage;
      }

      public MissileRainSpellStats Clone()
      {
          return new MissileRainSpellStats(this);
      }
      
      public override object CloneMessage() {
          return new MissileRainSpellStats(this);
      }

      public override bool Equals(object other)
      {
          return Equals(other as MissileRainSpellStats);
      }

      public bool Equals(MissileRainSpellStats other)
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
          int hash = 1;
          // Starts at 1 and XORs in the hash of each non-default field, so defaults add nothing; a
          // null id and an empty id hash alike.
          if (id != null && id.Length != 0) hash ^= id.GetHashCode();
          if (level != 0) hash ^= level.GetHashCode();
          if (durationTicks != 0) hash ^= durationTicks.GetHashCode();

          if (damage != 0) hash ^= damage.GetHashCode();

          return hash;
      }

      public override void WriteSubMessageTo(CodedOutputStream output) {
          if (damage != 0)
          {
              // 168, 6 is the varint form of tag 808, which is field 101 shifted left by three
              // with wire type 0, the number ReadFrom matches.
              output.WriteRawTag(168, 6);
              output.WriteInt32(damage);
          }

      }

      public override int CalculateSubMessageSize() {
          int size = 0;
          if (damage != 0)
          {
              // The 2 is that tag's length: damage 5 gives 2 + 1 = 3 bytes, while damage -1 gives
              // 2 + 10, since a negative int32 takes ten bytes.
              size += 2 + CodedOutputStream.ComputeInt32Size(damage);
          }

          return size;
      }

      /// <summary>
      /// Overwrites every field with other's, zeros and null included, so this object's non-default
      /// values are not kept; a null other leaves this unchanged.
      /// </summary>
      public void MergeFrom(MissileRainSpellStats other)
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
          // Reads tags until ReadTag returns 0 at the end of input. Fields absent from the stream
          // keep their current values, and a field seen twice keeps its last value. Numbers
          // without a case are skipped.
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
                      damage = input.ReadInt32();
                      break;
                  }
              }
          }
      }
  }
  
  /// <summary>
  /// Returns a fresh MissileRainSpellStats with every field at its default.
  /// </summary>
  public class MissileRainSpellStatsCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new MissileRainSpellStats();
      }
  }
}
