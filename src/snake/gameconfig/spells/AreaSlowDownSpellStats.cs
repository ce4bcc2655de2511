/*
 * A SpellStats subclass that adds slowdownAmount, carried in protobuf field 100. ReadFrom handles
 * the inherited id, level and durationTicks (field numbers 1, 3 and 8) together with field 100 in
 * one loop. WriteSubMessageTo and CalculateSubMessageSize deal only with field 100.
 * AreaSlowDownSpellStatsCreator supplies empty instances to code that builds objects through
 * InstanceCreator.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;

namespace snake.gameconfig.spells
{
  public class AreaSlowDownSpellStats : SpellStats, IMessage<AreaSlowDownSpellStats>, IEquatable<AreaSlowDownSpellStats>, IDeepCloneable<AreaSlowDownSpellStats>
  {
    public int slowdownAmount;

    public AreaSlowDownSpellStats()
    {
    }

    /// <summary>
    /// Copies the three inherited fields as well as slowdownAmount. All of them are strings or
    /// ints.
    /// </summary>
    public AreaSlowDownSpellStats(AreaSlowDownSpellStats other) : this()
    {
      id = other.id;
      level = other.level;
      durationTicks = other.durationTicks;
      slowdownAmount = other.slowdownAmount;
    }

    public AreaSlowDownSpellStats Clone()
    {
      return new AreaSlowDownSpellStats(this);
    }

    public override object CloneMessage()
    {
      return new AreaSlowDownSpellStats(this);
    }

    public override bool Equals(object other)
    {
      return Equals(other as AreaSlowDownSpellStats);
    }

    public bool Equals(AreaSlowDownSpellStats other)
    {
      if (ReferenceEquals(other, null))
      {
        return false;
      }

      if (ReferenceEquals(other, this))
      {
        return true;
      }

      if (!Comparator.Equals(id, other.id))
      {
        return false;
      }

      if (level != other.level)
      {
        return false;
      }

      if (durationTicks != other.durationTicks)
      {
        return false;
      }

      if (slowdownAmount != other.slowdownAmount)
      {
        return false;
      }

      return true;
    }

    public override int GetHashCode()
    {
      int result = 1;
      if (id != null && id.Length != 0)
        result ^= id.GetHashCode();
      if (level != 0)
        result ^= level.GetHashCode();
      if (durationTicks != 0)
        result ^= durationTicks.GetHashCode();
      if (slowdownAmount != 0)
        result ^= slowdownAmount.GetHashCode();
      return result;
    }

    /// <summary>
    /// Field 100 needs a two-byte tag, because 100 shifted left by three is 800, above the 127 that
    /// a single varint byte holds.
    /// </summary>
    public override void WriteSubMessageTo(CodedOutputStream output)
    {
      if (slowdownAmount != 0)
      {
        output.WriteTag(100, WireFormat.WireType.Varint);
        output.WriteInt32(slowdownAmount);
      }
    }

    /// <summary>
    /// For slowdownAmount 30, the size is two tag bytes plus one value byte, so 3. Zero gives 0,
    /// because nothing is written.
    /// </summary>
    public override int CalculateSubMessageSize()
    {
      int size = 0;
      if (slowdownAmount != 0)
      {
        size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(slowdownAmount);
      }
      return size;
    }

    public void MergeFrom(AreaSlowDownSpellStats other)
    {
      if (other == null)
      {
        return;
      }

      id = other.id;
      level = other.level;
      durationTicks = other.durationTicks;
      slowdownAmount = other.slowdownAmount;
    }

    /// <summary>
    /// Overrides the base reader, so it must also handle the inherited field numbers. If a case is
    /// dropped, that field goes to SkipLastField and its value is lost.
    /// </summary>
    public override void ReadFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch(WireFormat.GetTagFieldNumber(tag))
        {
          default:
            input.SkipLastField();
            break;
          case 1:
            id = input.ReadString();
            break;
          case 3:
            level = input.ReadInt32();
            break;
          case 8:
            durationTicks = input.ReadInt32();
            break;
          case 100:
            slowdownAmount = input.ReadInt32();
            break;
        }
      }
    }
  }

  public class AreaSlowDownSpellStatsCreator : InstanceCreator
  {
    /// <summary>
    /// Returns a new default instance on every call, with all fields at zero or null.
    /// </summary>
    public object NewInstance()
    {
      return new AreaSlowDownSpellStats();
    }
  }
}
