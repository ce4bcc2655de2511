/*
 * Holds one shop offer's data and converts it to and from the protobuf wire format. WriteTo and
 * CalculateSize emit fields 1 to 5, ReadFrom parses them back, and MergeFrom and the copy
 * constructor combine or duplicate instances. CalculateSize must count exactly the bytes WriteTo
 * writes, because a parent writes that count as the length prefix in front of the message. The
 * only nested message is currency. It is cloned on copy and merged in place on merge and on read.
 */
using snake.game.model;
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;

namespace snake.gameconfig {

  public class ShopCurrencyItem : IMessage<ShopCurrencyItem>, IEquatable<ShopCurrencyItem>, IDeepCloneable<ShopCurrencyItem> {

    public string id;
    public int premiumCost;
    public Currency currency;
    public string name;
    public string spriteName;

    public ShopCurrencyItem(){}

    /// <summary>
    /// Strings and the int are copied directly. currency goes through Cloner.Clone, so the copy
    /// gets its own instance, and it stays null when the source's is null.
    /// </summary>
    public ShopCurrencyItem(ShopCurrencyItem other) : this() {
      id = other.id;
      premiumCost = other.premiumCost;
      if(other.currency != null) currency = Cloner.Clone(other.currency);
      name = other.name;
      spriteName = other.spriteName;
    }

    public ShopCurrencyItem Clone() {
      return new ShopCurrencyItem(this);
    }

    public object CloneMessage() {
      return new ShopCurrencyItem(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ShopCurrencyItem);
    }

    public bool Equals(ShopCurrencyItem other) {
      if(ReferenceEquals(other, null)) return false;
      if(ReferenceEquals(other, this)) return true;
      if(!Comparator.Equals(id, other.id)) return false;
      if(premiumCost != other.premiumCost) return false;
      if(!Comparator.Equals(currency, other.currency)) return false;
      if(!Comparator.Equals(name, other.name)) return false;
      if(!Comparator.Equals(spriteName, other.spriteName)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that is set. Empty or null strings, a zero
    /// cost and a null currency are skipped, so they leave the result unchanged.
    /// </summary>
    public override int GetHashCode() {
      int result = 1;
      if (id != null && id.Length != 0) result ^= id.GetHashCode();
      if (premiumCost != 0) result ^= premiumCost.GetHashCode();
      if (currency != null) result ^= currency.GetHashCode();
      if (name != null && name.Length != 0) result ^= name.GetHashCode();
      if (spriteName != null && spriteName.Length != 0) result ^= spriteName.GetHashCode();
      return result;
    }

    /// <summary>
    /// Strings are written whenever they are non-null, even when empty, while premiumCost is left
    /// out at zero. Fields go out in ascending number order.
    /// </summary>
    public void WriteTo(CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (premiumCost != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(premiumCost);
      }
      if (currency != null) {
        output.WriteTag(3, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(currency);
      }
      if (name != null) {
        output.WriteTag(4, WireFormat.WireType.LengthDelimited);
        output.WriteString(name);
      }
      if (spriteName != null) {
        output.WriteTag(5, WireFormat.WireType.LengthDelimited);
        output.WriteString(spriteName);
      }
    }

    /// <summary>
    /// Each term is tag size plus value size. For premiumCost 150, tag 2 fits in one byte and the
    /// varint 150 needs two, so the field adds 3 bytes. A negative int32 value takes ten bytes as a
    /// varint.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(id);
      }
      if (premiumCost != 0) {
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(premiumCost);
      }
      if (currency != null) {
        size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeMessageSize(currency);
      }
      if (name != null) {
        size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeStringSize(name);
      }
      if (spriteName != null) {
        size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeStringSize(spriteName);
      }
      return size;
    }

    /// <summary>
    /// Every scalar field is overwritten from other, so a null string or a zero cost in other
    /// replaces the value here. Only currency is merged, into the existing instance or a new one.
    /// </summary>
    public void MergeFrom(ShopCurrencyItem other) {
      if(other == null){
        return;
      }
      id = other.id;
      premiumCost = other.premiumCost;
      if(other.currency != null) {
        if(currency == null) {
          currency = new Currency();
        }
        currency.MergeFrom(other.currency);
      }
      name = other.name;
      spriteName = other.spriteName;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field appears twice,
      // the last string or int wins, while a repeated field 3 merges into the same currency
      // object.
      while((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            id = input.ReadString();
            break;
          case 2:
            premiumCost = input.ReadInt32();
            break;
          case 3:
            if(currency == null) {
              currency = new Currency();
            }
            input.ReadMessage(currency);
            break;
          case 4:
            name = input.ReadString();
            break;
          case 5:
            spriteName = input.ReadString();
            break;
        }
      }
    }
  }
}
