/*
 * Holds stats for a multi projectiles spell that adds no fields to SpellStats, so only id, level
 * and durationTicks are copied, compared, hashed and read. WriteSubMessageTo writes nothing and
 * CalculateSubMessageSize returns 0, so SpellStats.WriteTo and CalculateSize cover just the base
 * fields. MultiProjectilesSpellStatsCreator hands out empty instances.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
  public class MultiProjectilesSpellStats : SpellStats, IMessage<MultiProjectilesSpellStats>, IEquatable<MultiProjectilesSpellStats>, IDeepCloneable<MultiProjectilesSpellStats>
  {
      
      public MultiProjectilesSpellStats()
      {
      }

      public MultiProjectilesSpellStats(MultiProjectilesSpellStats other) :
          this()
      {
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

      }

      public MultiProjectilesSpellStats Clone()
      {
          return new MultiProjectilesSpellStats(this);
      }
      
      public override object CloneMessage() {
          return new MultiProjectilesSpellStats(this);
      }

      public override bool Equals(object other)
      {
          return Equals(other as MultiProjectilesSpellStats);
      }

      public bool Equals(MultiProjectilesSpellStats other)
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


          return true;
      }

      public override int GetHashCode()
      {
          int hash = 1;
          // With id null, level 2 and durationTicks 2 cancel under XOR (1 ^ 2 ^ 2), giving 1, the
          // same hash as an all-default instance.
          if (id != null && id.Length != 0) hash ^= id.GetHashCode();
          if (level != 0) hash ^= level.GetHashCode();
          if (durationTicks != 0) hash ^= durationTicks.GetHashCode();

          return hash;
      }

      /// <summary>
      /// Empty because every field lives in SpellStats, whose WriteAbstractMessageTo already writes
      /// them. A field added here also needs a size term below and a case in ReadFrom.
      /// </summary>
      public override void WriteSubMessageTo(CodedOutputStream output) {
      }

      /// <summary>
      /// Zero keeps CalculateSize equal to the base fields' size; in CalculateTotalPolySize it
      /// yields a one-byte length prefix and no payload.
      /// </summary>
      public override int CalculateSubMessageSize() {
          int size = 0;
          return size;
      }

      /// <summary>
      /// Replaces all three base fields with other's values, even zero or null ones; a null other
      /// changes nothing.
      /// </summary>
      public void MergeFrom(MultiProjectilesSpellStats other)
      {
          if (other == null)
          {
              return;
          }
          
          id = other.id;
          level = other.level;
          durationTicks = other.durationTicks;

      }

      public override void ReadFrom(pb::CodedInputStream input)
      {
          uint tag;
          // Field numbers 101 and up, used by other spell stats types, reach the default case and
          // are skipped. Fields not in the stream keep their prior values.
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

              }
          }
      }
  }
  
  /// <summary>
  /// Returns a fresh MultiProjectilesSpellStats with every field at its default.
  /// </summary>
  public class MultiProjectilesSpellStatsCreator : protobuf.InstanceCreator
  {
      public object NewInstance() {
          return new MultiProjectilesSpellStats();
      }
  }
}
