/*
 * Carries a record of seven values (an id string, a CurrencyType, four integers and a display
 * flag) and converts it to and from protobuf fields 1 to 7. WriteTo and CalculateSize skip exactly
 * the same default values, so the size reported matches the bytes written. ReadFrom fills the
 * fields of an existing instance and leaves any field absent from the input unchanged. Clone and
 * MergeFrom copy every field, string references included.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  public class CurrencyBoostTemplate : pb::IMessage<CurrencyBoostTemplate> {
    public string id;
    public CurrencyType boostedCurrency;
    public int boostPercentage;
    public int boostDurationMins;
    public int costPremium;
    public bool displayInShop;
    public int displayOrder;

    public CurrencyBoostTemplate() {
    }

    /// <summary>
    /// Strings are immutable, so sharing the id reference still gives an independent copy.
    /// </summary>
    public CurrencyBoostTemplate(CurrencyBoostTemplate other) : this() {
      id = other.id;
      boostedCurrency = other.boostedCurrency;
      boostPercentage = other.boostPercentage;
      boostDurationMins = other.boostDurationMins;
      costPremium = other.costPremium;
      displayInShop = other.displayInShop;
      displayOrder = other.displayOrder;
    }

    public CurrencyBoostTemplate Clone() {
      return new CurrencyBoostTemplate(this);
    }

    public object CloneMessage() {
      return new CurrencyBoostTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as CurrencyBoostTemplate);
    }

    public bool Equals(CurrencyBoostTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (boostedCurrency != other.boostedCurrency) return false;
      if (boostPercentage != other.boostPercentage) return false;
      if (boostDurationMins != other.boostDurationMins) return false;
      if (costPremium != other.costPremium) return false;
      if (displayInShop != other.displayInShop) return false;
      if (displayOrder != other.displayOrder) return false;
      return true;
    }

    public override int GetHashCode() {
      int h = 1;
      // A null and an empty id both leave the hash untouched, so they hash alike; a default enum,
      // zero numbers and false likewise add nothing.
      if (id != null && id.Length != 0) h ^= id.GetHashCode();
      if (boostedCurrency != default(CurrencyType)) h ^= boostedCurrency.GetHashCode();
      if (boostPercentage != 0) h ^= boostPercentage.GetHashCode();
      if (boostDurationMins != 0) h ^= boostDurationMins.GetHashCode();
      if (costPremium != 0) h ^= costPremium.GetHashCode();
      if (displayInShop != false) h ^= displayInShop.GetHashCode();
      if (displayOrder != 0) h ^= displayOrder.GetHashCode();
      return h;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Only null is skipped: an empty id is still written as tag 1 with a zero length, two bytes
      // in all.
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      // default(CurrencyType) is the enum's zero value, which is left off the wire as unset.
      if (boostedCurrency != default(CurrencyType)) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) boostedCurrency);
      }
      // Field numbers 1 to 15 fit a one-byte tag, so e.g. a boostPercentage of 25 costs 2 bytes; a
      // negative int32 is sign-extended to a 10-byte varint.
      if (boostPercentage != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt32(boostPercentage);
      }
      if (boostDurationMins != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteInt32(boostDurationMins);
      }
      if (costPremium != 0) {
        output.WriteTag(5, pb::WireFormat.WireType.Varint);
        output.WriteInt32(costPremium);
      }
      if (displayInShop != false) {
        output.WriteTag(6, pb::WireFormat.WireType.Varint);
        output.WriteBool(displayInShop);
      }
      if (displayOrder != 0) {
        output.WriteTag(7, pb::WireFormat.WireType.Varint);
        output.WriteInt32(displayOrder);
      }
    }

    /// <summary>
    /// Must test the same conditions as WriteTo field by field; if one side changes alone, the
    /// length written ahead of this message when it is nested no longer matches its body.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (boostedCurrency != default(CurrencyType)) {
        size += pb::CodedOutputStream.ComputeTagSize(2) + pb::CodedOutputStream.ComputeEnumSize((int) boostedCurrency);
      }
      if (boostPercentage != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(3) + pb::CodedOutputStream.ComputeInt32Size(boostPercentage);
      }
      if (boostDurationMins != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(4) + pb::CodedOutputStream.ComputeInt32Size(boostDurationMins);
      }
      if (costPremium != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(5) + pb::CodedOutputStream.ComputeInt32Size(costPremium);
      }
      if (displayInShop != false) {
        // A true bool costs one tag byte plus one value byte.
        size += pb::CodedOutputStream.ComputeTagSize(6) + pb::CodedOutputStream.ComputeBoolSize(displayInShop);
      }
      if (displayOrder != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(7) + pb::CodedOutputStream.ComputeInt32Size(displayOrder);
      }
      return size;
    }

    public void MergeFrom(CurrencyBoostTemplate other) {
      if (other == null) {
        return;
      }
      // Every field is overwritten, including with null, zero or false, so a source holding
      // defaults resets this instance's fields to them.
      id = other.id;
      boostedCurrency = other.boostedCurrency;
      boostPercentage = other.boostPercentage;
      boostDurationMins = other.boostDurationMins;
      costPremium = other.costPremium;
      displayInShop = other.displayInShop;
      displayOrder = other.displayOrder;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // A zero tag marks the end of input; unknown field numbers are skipped, and a repeated field
      // number replaces the earlier value.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            // The integer is cast without a range check, so a number no CurrencyType member names
            // is kept as it is.
            boostedCurrency = (CurrencyType) input.ReadEnum();
            break;
          }
          case 3: {
            boostPercentage = input.ReadInt32();
            break;
          }
          case 4: {
            boostDurationMins = input.ReadInt32();
            break;
          }
          case 5: {
            costPremium = input.ReadInt32();
            break;
          }
          case 6: {
            displayInShop = input.ReadBool();
            break;
          }
          case 7: {
            displayOrder = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion
