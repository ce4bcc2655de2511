using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace snake.model.effects
{
  /// <summary>
  /// The periodic effect for all the effects which are triggered every tick.
  /// </summary>
  public abstract class PeriodicEffect : protobuf.IPolyMessage, IMessage
  {
    /// <summary>
    /// Heroes this effect acts on each tick; a hero id can appear more than once after propagation
    /// or merge.
    /// </summary>
    public List<int> heroIds = new List<int>();

    /// <summary>
    /// Field 5, unpacked, varint int32; shared by every subclass in both ReadFrom and
    /// WriteAbstractMessageTo.
    /// </summary>
    public static protobuf.FieldMeta<int> heroIdsMeta = new protobuf.FieldMeta<int>(false, 5, WireFormat.WireType.Varint, new protobuf.Int32MessageCodec());

    public int effectId;

    public int remainingTicks;

    public int tickIntervals;

    public string vfxPrefab;

    protected PeriodicEffect() {}

    public abstract void Tick(BattleProcessContext context);

    public abstract EffectStackResult StackEffectToHero(BattleOngoingTO progress, HeroTO hero);

    /// <summary>
    /// Replaces the hero id in the effected heroes from one hero to other. If the other hero is not in
    /// the current list of effected heroes, do not add it.
    /// </summary>
    /// <param name="fromHeroId">From hero identifier.</param>
    /// <param name="toHeroId">To hero identifier.</param>
    public bool ReplaceEffectedHero(int fromHeroId, int toHeroId)
    {
      // Only the first match is replaced; further copies of fromHeroId stay.
      for (int i = 0; i < heroIds.Count; ++i) {
        if (heroIds[i] == fromHeroId) {
          heroIds[i] = toHeroId;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Propagates the effected hero from one to another.
    /// </summary>
    /// <param name="fromHeroId">From hero identifier.</param>
    /// <param name="toHeroId">To hero identifier.</param>
    public bool PropagateEffectedHero(int fromHeroId, int toHeroId)
    {
      // Adds toHeroId once when fromHeroId is present, even if toHeroId is already in the list, so
      // that hero can get hit twice per tick.
      for (int i = 0; i < heroIds.Count; ++i) {
        if (heroIds[i] == fromHeroId) {
          heroIds.Add(toHeroId);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Keeps an effect of an unregistered type as raw bytes so it can be carried through and
    /// written back out unchanged.
    /// </summary>
    public static PeriodicEffect UnknownInstance(int polyTypeNumber, byte[] data)
    {
      _UnknownPeriodicEffect instance = new _UnknownPeriodicEffect();
      instance._inheritanceType = polyTypeNumber;
      instance._inheritanceBytes = data;
      return instance;
    }

    public abstract void ReadFrom(CodedInputStream input);

    /// <summary>
    /// The casts throw InvalidCastException if value is not of the field's exact type; field 5
    /// takes ownership of the given list.
    /// </summary>
    public bool SetAbstractMessageField(int fieldNumber, System.Object value)
    {
      switch (fieldNumber) {
        default: return false;
        case 1: {
          effectId = (int)value;
          return true;
        }
        case 2: {
          remainingTicks = (int)value;
          return true;
        }
        case 3: {
          tickIntervals = (int)value;
          return true;
        }
        case 5: {
          heroIds = (List<int>)value;
          return true;
        }
        case 6: {
          vfxPrefab = (string)value;
          return true;
        }
      }
    }

    public void WriteTo(CodedOutputStream output)
    {
      // Base fields go first, then the subclass fields, in one flat message.
      WriteAbstractMessageTo(output);
      WriteSubMessageTo(output);
    }

    public void WriteAbstractMessageTo(CodedOutputStream output)
    {
      if (effectId != 0) {
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteInt32(effectId);
      }
      if (remainingTicks != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(remainingTicks);
      }
      if (tickIntervals != 0) {
        output.WriteTag(3, WireFormat.WireType.Varint);
        output.WriteInt32(tickIntervals);
      }
      protobuf.FieldCodec.WriteTo(output, heroIdsMeta, this.heroIds);
      // Unlike the other fields, an empty string is still written; only null is left out.
      if (vfxPrefab != null) {
        output.WriteTag(6, WireFormat.WireType.LengthDelimited);
        output.WriteString(vfxPrefab);
      }
    }

    public abstract void WriteSubMessageTo(CodedOutputStream output);

    public int CalculateSize()
    {
      return CalculateAbstractMessageSize() + CalculateSubMessageSize();
    }

    public int CalculateAbstractMessageSize() {
      int size = 0;
      if (effectId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(effectId);
      }
      if (remainingTicks != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(remainingTicks);
      }
      if (tickIntervals != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(tickIntervals);
      }
      size += protobuf.FieldCodec.CalculateSize(heroIdsMeta, this.heroIds);
      if (vfxPrefab != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(vfxPrefab);
      }
      return size;
    }

    /// <summary>
    /// This function is used to get the type number to serialize the
    /// component Id in descendent classes.
    /// </summary>
    /// <returns>type number</returns>
    public int GetInheritanceType() {
      if (this is _UnknownPeriodicEffect) {
        return (this as _UnknownPeriodicEffect)._inheritanceType;
      } else {
        return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
      }
    }

    /// <summary>
    /// Calculates the total size needed for serialization.
    /// Type identifier length, sub message header length and actual sub message length is included.
    /// </summary>
    public virtual int CalculateTotalPolySize() {
      int size = 0;
      int type = GetInheritanceType();
      // Assumes four-byte tags for the type and sub-message fields, as with field numbers around
      // 999999; if the registry uses smaller numbers the size comes out larger than needed.
      size += 4 + CodedOutputStream.ComputeInt32Size(type);
      size += 4;
      int subSize = CalculateSubMessageSize();
      size += CodedOutputStream.ComputeInt32Size(subSize) + subSize;
      size += CalculateAbstractMessageSize();
      return size;
    }

    public abstract int CalculateSubMessageSize();

    public abstract System.Object CloneMessage();
  }
}
