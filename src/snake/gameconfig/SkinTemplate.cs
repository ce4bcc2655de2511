/*
 * Describes a skin template and serializes it as a protobuf message with fields 1, 3, 6, 7, 8 and
 * 9. Scalar fields are handled inline. The two lists of polymorphic rewards and requirements go
 * through FieldCodec, driven by static FieldMeta objects that carry each list's field number, wire
 * type and codec. WriteTo and CalculateSize must agree field for field so that length prefixes
 * match. ReadFrom and MergeFrom append to the lists rather than replace them.
 */
using snake.gameconfig.rewards;
using snake.gameconfig.requirements;
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;

namespace snake.gameconfig {

  public class SkinTemplate : IMessage<SkinTemplate>, IEquatable<SkinTemplate>, IDeepCloneable<SkinTemplate> {

    public string id;
    public string prefab;
    public int piecesRequired;
    /// <summary>
    /// Shared by every instance. It binds field 7 to a length-delimited codec built around
    /// RewardFieldReader.instance, and it is handed to FieldCodec for writing, sizing and reading
    /// rewards.
    /// </summary>
    public static FieldMeta<Reward> rewardsMeta = new FieldMeta<Reward>(false, 7, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<Reward>(RewardFieldReader.instance));
    /// <summary>
    /// Starts as an empty list, so WriteTo, CalculateSize and ReadFrom can use it without a null
    /// check. The copy constructor replaces it with a cloned list.
    /// </summary>
    public System.Collections.Generic.List<Reward> rewards = new System.Collections.Generic.List<Reward>();
    /// <summary>
    /// Works like rewardsMeta, but for requirements on field 8, using
    /// RequirementFieldReader.instance.
    /// </summary>
    public static FieldMeta<Requirement> requirementsMeta = new FieldMeta<Requirement>(false, 8, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<Requirement>(RequirementFieldReader.instance));
    public System.Collections.Generic.List<Requirement> requirements = new System.Collections.Generic.List<Requirement>();
    public CurrencyRarity rarity;

    public SkinTemplate(){}

    public SkinTemplate(SkinTemplate other) : this() {
      id = other.id;
      prefab = other.prefab;
      piecesRequired = other.piecesRequired;
      // Both lists are replaced by clones from Cloner, so they are not the same list objects as
      // other's.
      rewards = Cloner.Clone<Reward>(other.rewards);
      requirements = Cloner.Clone<Requirement>(other.requirements);
      rarity = other.rarity;
    }

    public SkinTemplate Clone() {
      return new SkinTemplate(this);
    }

    public object CloneMessage() {
      return new SkinTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SkinTemplate);
    }

    public bool Equals(SkinTemplate other) {
      if(ReferenceEquals(other, null)) return false;
      if(ReferenceEquals(other, this)) return true;
      if(!Comparator.Equals(id, other.id)) return false;
      if(!Comparator.Equals(prefab, other.prefab)) return false;
      if(piecesRequired != other.piecesRequired) return false;
      if(!Comparator.Equals<Reward>(rewards, other.rewards)) return false;
      if(!Comparator.Equals<Requirement>(requirements, other.requirements)) return false;
      if(rarity != other.rarity) return false;
      return true;
    }

    public override int GetHashCode() {
      int result = 1;
      if (id != null && id.Length != 0) result ^= id.GetHashCode();
      if (prefab != null && prefab.Length != 0) result ^= prefab.GetHashCode();
      if (piecesRequired != 0) result ^= piecesRequired.GetHashCode();
      // The two list hashes are XORed in unconditionally, unlike the scalar fields, which are
      // skipped when empty or zero.
      result ^= rewards.GetHashCode();
      result ^= requirements.GetHashCode();
      if (rarity != 0) result ^= rarity.GetHashCode();
      return result;
    }

    public void WriteTo(CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (prefab != null) {
        output.WriteTag(3, WireFormat.WireType.LengthDelimited);
        output.WriteString(prefab);
      }
      if (piecesRequired != 0) {
        output.WriteTag(6, WireFormat.WireType.Varint);
        output.WriteInt32(piecesRequired);
      }
      FieldCodec.WriteTo(output, rewardsMeta, rewards);
      FieldCodec.WriteTo(output, requirementsMeta, requirements);
      // rarity is written as an enum varint only when its numeric value is non-zero. The zero
      // member never reaches the wire and reads back as the default.
      if (rarity != 0) {
        output.WriteTag(9, WireFormat.WireType.Varint);
        output.WriteEnum((int) rarity);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(id);
      }
      if (prefab != null) {
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeStringSize(prefab);
      }
      if (piecesRequired != 0) {
        size += CodedOutputStream.ComputeTagSize(6) + CodedOutputStream.ComputeInt32Size(piecesRequired);
      }
      size += FieldCodec.CalculateSize(rewardsMeta, rewards);
      size += FieldCodec.CalculateSize(requirementsMeta, requirements);
      if (rarity != 0) {
        size += CodedOutputStream.ComputeTagSize(9) + CodedOutputStream.ComputeEnumSize((int) rarity);
      }
      return size;
    }

    public void MergeFrom(SkinTemplate other) {
      if(other == null){
        return;
      }
      id = other.id;
      prefab = other.prefab;
      piecesRequired = other.piecesRequired;
      // The lists are appended to, not replaced. Merging a template with 2 rewards into one with 3
      // leaves 5, while the scalars are overwritten even when other's values are null or zero.
      rewards.AddRange(other.rewards);
      requirements.AddRange(other.requirements);
      rarity = other.rarity;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      while((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            id = input.ReadString();
            break;
          case 3:
            prefab = input.ReadString();
            break;
          case 6:
            piecesRequired = input.ReadInt32();
            break;
          case 7:
            // FieldCodec decodes each field-7 record and passes the resulting Reward to the
            // callback, which appends it. Rewards already in the list stay.
            FieldCodec.ReadInto(input, rewardsMeta, v => rewards.Add(v));
            break;
          case 8:
            FieldCodec.ReadInto(input, requirementsMeta, v => requirements.Add(v));
            break;
          case 9:
            // The raw int is cast without a range check, so an unlisted number becomes an enum
            // value with no named member.
            rarity = (CurrencyRarity) input.ReadEnum();
            break;
        }
      }
    }
  }
}
