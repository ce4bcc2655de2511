/*
 * Defines two protobuf messages for in-app purchases: IAPProduct, with an id, a consumable flag,
 * an int usdPrice, a display name, a sprite name and a nested Currency, and IAPReceipt, holding
 * Store, TransactionID and Payload strings. Both follow the same pattern: the copy constructor
 * backs Clone and CloneMessage, WriteTo and CalculateSize skip the same default values, and
 * ReadFrom loops until ReadTag returns 0, skipping unknown field numbers. Currency is the only
 * nested message, and MergeFrom and ReadFrom merge into it rather than replace it.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.iap
{
	public class IAPProduct: IMessage<IAPProduct>
		, IEquatable<IAPProduct>
		, IDeepCloneable<IAPProduct>
	{
		public string iapId;
		public bool isConsumable;
		public int usdPrice;
		public string name;
		public string spriteName;
		public snake.game.model.Currency currency;

		public IAPProduct()
		{}
		public IAPProduct(IAPProduct other): this()
		{
			this.iapId = other.iapId;
			this.isConsumable = other.isConsumable;
			this.usdPrice = other.usdPrice;
			this.name = other.name;
			this.spriteName = other.spriteName;
			// The nested Currency goes through Cloner.Clone; the other fields are value types or
			// strings and are assigned directly.
			if(other.currency!=null)
			{
				this.currency = protobuf.Cloner.Clone<snake.game.model.Currency >(other.currency);
			}
			else{
				this.currency = null;
			}
		}

		public IAPProduct Clone()
		{
			return new IAPProduct(this);
		}

		public object CloneMessage()
		{
			return new IAPProduct(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as IAPProduct);
		}

		/// <summary>
		/// Fields are checked in declaration order and the first mismatch returns false; strings
		/// and Currency go through protobuf.Comparator.
		/// </summary>
		public bool Equals(IAPProduct other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
				}
			if (!protobuf.Comparator.Equals(iapId, other.iapId))
			{
			return false;
			}
			if (isConsumable!=other.isConsumable)
			{
			return false;
			}
			if (usdPrice!=other.usdPrice)
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(name, other.name))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(spriteName, other.spriteName))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(currency, other.currency))
			{
			return false;
			}
			return true;
		}

		/// <summary>
		/// Casting to object still dispatches to string.GetHashCode, so the result matches an
		/// uncast call; false, 0, null and empty values add nothing.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 1;
			if (iapId != null && iapId.Length != 0) ret^=((object)iapId).GetHashCode();
			if (isConsumable != false) ret^= isConsumable.GetHashCode();
			if (usdPrice != 0) ret^= usdPrice.GetHashCode();
			if (name != null && name.Length != 0) ret^=((object)name).GetHashCode();
			if (spriteName != null && spriteName.Length != 0) ret^=((object)spriteName).GetHashCode();
			if (currency!=null) ret ^= currency.GetHashCode();
			return ret;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (iapId != null)
			{
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(iapId);
			}
			// A false flag is not written; a reader starting from a new instance gets false
			// anyway.
			if (isConsumable != false)
			{
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteBool(isConsumable);
			}
			if (usdPrice != 0)
			{
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(usdPrice);
			}
			if (name != null)
			{
				output.WriteTag(4, WireFormat.WireType.LengthDelimited);
				output.WriteString(name);
			}
			if (spriteName != null)
			{
				output.WriteTag(5, WireFormat.WireType.LengthDelimited);
				output.WriteString(spriteName);
			}
			if (currency != null)
			{
				output.WriteTag(6, WireFormat.WireType.LengthDelimited);
				// The nested message is written behind a length prefix, and CalculateSize adds
				// ComputeMessageSize for the same bytes.
				output.WriteMessage(currency);
			}
		}

		public int CalculateSize()
		{
			int ret = 0;
			if (iapId != null)
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(iapId);
			}
			if (isConsumable != false)
			{
				ret += 1 + CodedOutputStream.ComputeBoolSize(isConsumable);
			}
			// usdPrice is an int32 varint, so a negative price takes 10 bytes; for example 499
			// gives 1 + 2 = 3 bytes.
			if (usdPrice != 0)
			{
				ret += 1 + CodedOutputStream.ComputeInt32Size(usdPrice);
			}
			if (name != null)
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(name);
			}
			if (spriteName != null)
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(spriteName);
			}
			if (currency != null)
			{
				ret += 1 + CodedOutputStream.ComputeMessageSize(currency);
			}
			return ret;
		}

		public void MergeFrom(IAPProduct other)
		{
			if (other == null)
			{
				return;
			}
			this.iapId = other.iapId;
			this.isConsumable = other.isConsumable;
			this.usdPrice = other.usdPrice;
			this.name = other.name;
			this.spriteName = other.spriteName;
			// A null source Currency leaves the current one untouched; otherwise it is merged into
			// the existing or a newly created Currency.
			if(other.currency!=null)
			{
				if(currency==null)
				{
				currency = new snake.game.model.Currency();
				}
				currency.MergeFrom(other.currency);
			}
		}

		public void ReadFrom(CodedInputStream input)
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
				iapId = input.ReadString();
				break;
				case 2:
				isConsumable = input.ReadBool();
				break;
				case 3:
				usdPrice = input.ReadInt32();
				break;
				case 4:
				name = input.ReadString();
				break;
				case 5:
				spriteName = input.ReadString();
				break;
				case 6:
				// Repeated field 6 entries merge into the same Currency object instead of
				// replacing it.
				if(currency==null)
				{
				currency = new snake.game.model.Currency();
				}
				input.ReadMessage(currency);
				break;
			}
			}
			}

		}

	public class IAPReceipt: IMessage<IAPReceipt>
		, IEquatable<IAPReceipt>
		, IDeepCloneable<IAPReceipt>
	{
		public string Store;
		public string TransactionID;
		public string Payload;

		public IAPReceipt()
		{}
		/// <summary>
		/// All three fields are strings, so assigning them yields an independent receipt.
		/// </summary>
		public IAPReceipt(IAPReceipt other): this()
		{
			this.Store = other.Store;
			this.TransactionID = other.TransactionID;
			this.Payload = other.Payload;
		}

		public IAPReceipt Clone()
		{
			return new IAPReceipt(this);
		}

		public object CloneMessage()
		{
			return new IAPReceipt(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as IAPReceipt);
		}

		public bool Equals(IAPReceipt other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
				}
			if (!protobuf.Comparator.Equals(Store, other.Store))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(TransactionID, other.TransactionID))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(Payload, other.Payload))
			{
			return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int ret = 1;
			if (Store != null && Store.Length != 0) ret^=((object)Store).GetHashCode();
			if (TransactionID != null && TransactionID.Length != 0) ret^=((object)TransactionID).GetHashCode();
			if (Payload != null && Payload.Length != 0) ret^=((object)Payload).GetHashCode();
			return ret;
		}

		public void WriteTo(CodedOutputStream output)
		{
			// Strings are written when non-null, so an empty Store still costs a tag and a zero
			// length byte.
			if (Store != null)
			{
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(Store);
			}
			if (TransactionID != null)
			{
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteString(TransactionID);
			}
			if (Payload != null)
			{
				output.WriteTag(3, WireFormat.WireType.LengthDelimited);
				output.WriteString(Payload);
			}
		}

		public int CalculateSize()
		{
			int ret = 0;
			if (Store != null)
			{
				// Each string costs 1 tag byte plus its length varint and its UTF-8 bytes; Store
				// "abc" gives 1 + 1 + 3 = 5.
				ret += 1 + CodedOutputStream.ComputeStringSize(Store);
			}
			if (TransactionID != null)
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(TransactionID);
			}
			if (Payload != null)
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(Payload);
			}
			return ret;
		}

		public void MergeFrom(IAPReceipt other)
		{
			if (other == null)
			{
				return;
			}
			// Overwrites all three, including with null.
			this.Store = other.Store;
			this.TransactionID = other.TransactionID;
			this.Payload = other.Payload;
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Later occurrences of a field replace earlier ones.
			while ((tag = input.ReadTag()) != 0)
			{
			switch(WireFormat.GetTagFieldNumber(tag))
			{
			default:
			input.SkipLastField();
			break;
				case 1:
				Store = input.ReadString();
				break;
				case 2:
				TransactionID = input.ReadString();
				break;
				case 3:
				Payload = input.ReadString();
				break;
			}
			}
			}

		}

	}
