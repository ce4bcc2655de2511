/*
 * Pairs a currencyTemplateId string with an integer amount and encodes them by hand as protobuf
 * fields 1 and 2 through the Google.Protobuf message interfaces. WriteTo and CalculateSize share
 * their presence rules, and the copy constructor backs both Clone methods.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  public class Currency : pb::IMessage<Currency>
      , pb::IMessage
      , System.IEquatable<Currency>
      , pb::IDeepCloneable<Currency> {
    public string currencyTemplateId;
    public int amount;

    public Currency() {
    }

    public Currency(Currency other) : this() {
      currencyTemplateId = other.currencyTemplateId;
      amount = other.amount;
    }

    public Currency Clone() {
      return new Currency(this);
    }

    public object CloneMessage() {
      return new Currency(this);
    }

    public override bool Equals(object other) {
      return Equals(other as Currency);
    }

    public bool Equals(Currency other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals<string>(currencyTemplateId, other.currencyTemplateId)) return false;
      if (amount != other.amount) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-default field, so an instance with an empty id
    /// and a zero amount hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (currencyTemplateId != null && currencyTemplateId.Length != 0) hash ^= currencyTemplateId.GetHashCode();
      if (amount != 0) hash ^= amount.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (currencyTemplateId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(currencyTemplateId);
      }
      // A zero amount is omitted and decodes back as 0.
      if (amount != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(amount);
      }
    }

    /// <summary>
    /// Example: amount 300 needs a two-byte varint, so 1 + 2 = 3 bytes; a negative amount needs ten
    /// varint bytes, so 11.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (currencyTemplateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(currencyTemplateId);
      }
      if (amount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(amount);
      }
      return size;
    }

    /// <summary>
    /// Both fields are overwritten even when other holds null or zero; a null other changes
    /// nothing.
    /// </summary>
    public void MergeFrom(Currency other) {
      if (other == null) {
        return;
      }
      currencyTemplateId = other.currencyTemplateId;
      amount = other.amount;
    }

    /// <summary>
    /// Reads until ReadTag returns 0; a repeated field keeps its last value, and unknown numbers
    /// are skipped.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            currencyTemplateId = input.ReadString();
            break;
          }
          case 2: {
            amount = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}
