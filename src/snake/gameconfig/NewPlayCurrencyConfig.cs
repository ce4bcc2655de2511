/*
 * Carries a currency template id as string field 1 and an int32 amount as field 2 in a protobuf
 * message. The string is written whenever it is non-null, while the amount is skipped at zero.
 * CalculateSize mirrors those same conditions, so its result matches WriteTo's output.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages  // Message: NewPlayCurrencyConfig
  /// <summary>
  /// Config for new player currency reward.
  /// </summary>
  public class NewPlayCurrencyConfig : pb::IMessage<NewPlayCurrencyConfig> {
    /// <summary>
    /// null means absent on the wire; an empty string is still written, though GetHashCode treats
    /// it like null.
    /// </summary>
    public string currencyTemplateId;
    public int amount;

    public NewPlayCurrencyConfig () {}

    public NewPlayCurrencyConfig (NewPlayCurrencyConfig other) : this () {
      currencyTemplateId = other.currencyTemplateId;
      amount = other.amount;
    }

    public NewPlayCurrencyConfig Clone() {
      return new NewPlayCurrencyConfig(this);
    }

		public object CloneMessage()
		{
			return new NewPlayCurrencyConfig (this);
		}

    public override bool Equals(object other) { return Equals(other as NewPlayCurrencyConfig); }

    public bool Equals(NewPlayCurrencyConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(currencyTemplateId, other.currencyTemplateId)) return false;
      if (amount != other.amount) return false;
      return true;
    }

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
      if (amount != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(amount);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (currencyTemplateId != null) {
        // Tag, length prefix and UTF-8 bytes: a 4-character ASCII id costs 1 + 1 + 4 = 6.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(currencyTemplateId);
      }
      if (amount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(amount);
      }
      return size;
    }

    public void MergeFrom(NewPlayCurrencyConfig other) {
      if (other == null) {
        return;
      }
      // Replaces both fields outright, so other's null id or zero amount overwrites this
      // instance's values.
      currencyTemplateId = other.currencyTemplateId;
      amount = other.amount;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0, skipping unknown field numbers; a field present twice keeps
      // its last value.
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

  #endregion
}
