/*
 * Holds one icon entry (name, sprite name, rarity and the long newUntil) as a hand-written
 * protobuf message that can be copied, compared, hashed, sized, written and read. CalculateSize
 * mirrors WriteTo field by field, so any change to what WriteTo emits must be repeated there.
 * ReadFrom accepts fields 1 to 4 in any order and skips the rest, and MergeFrom overwrites all
 * four values from the other instance, nulls and zeros included.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig
{
	public class IconTemplate: IMessage<IconTemplate>
		, IEquatable<IconTemplate>
		, IDeepCloneable<IconTemplate>
	{
		public string name;
		public string spriteName;
		public snake.gameconfig.CurrencyRarity rarity;
		public long newUntil;

		public IconTemplate()
		{}
		/// <summary>
		/// Every field is a string, an enum or a long, so copying the values gives an independent
		/// copy; Clone and CloneMessage both go through here.
		/// </summary>
		public IconTemplate(IconTemplate other): this()
		{
			this.name = other.name;
			this.spriteName = other.spriteName;
			this.rarity = other.rarity;
			this.newUntil = other.newUntil;
		}

		public IconTemplate Clone()
		{
			return new IconTemplate(this);
		}

		public object CloneMessage()
		{
			return new IconTemplate(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as IconTemplate);
		}

		public bool Equals(IconTemplate other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
				}
			if (!protobuf.Comparator.Equals(name, other.name))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(spriteName, other.spriteName))
			{
			return false;
			}
			if (rarity!=other.rarity)
			{
			return false;
			}
			if (newUntil!=other.newUntil)
			{
			return false;
			}
			return true;
		}

		/// <summary>
		/// XOR of the hashes of non-default fields; null and empty strings and zero numbers add
		/// nothing, so an all-default instance hashes to 1.
		/// </summary>
		public override int GetHashCode()
		{
			int ret = 1;
			if (name != null && name.Length != 0) ret^= name.GetHashCode();
			if (spriteName != null && spriteName.Length != 0) ret^= spriteName.GetHashCode();
			if (rarity != 0) ret^= rarity.GetHashCode();
			if (newUntil != 0L) ret^= newUntil.GetHashCode();
			return ret;
		}

		public void WriteTo(CodedOutputStream output)
		{
			// Strings are written whenever they are non-null, even when empty, while rarity and
			// newUntil are left out at zero.
			if (name != null)
			{
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(name);
			}
			if (spriteName != null)
			{
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteString(spriteName);
			}
			if (rarity != 0)
			{
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteEnum((int) rarity);
			}
			if (newUntil != 0L)
			{
				output.WriteTag(4, WireFormat.WireType.Varint);
				output.WriteInt64(newUntil);
			}
		}

		public int CalculateSize()
		{
			int ret = 0;
			if (name != null)
			{
				// Field numbers 1 to 4 fit in a one-byte tag, hence the 1; for example name "ab"
				// costs 1 + (1 length byte + 2) = 4 bytes.
				ret += 1 + CodedOutputStream.ComputeStringSize(name);
			}
			if (spriteName != null)
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(spriteName);
			}
			if (rarity != 0)
			{
				ret += 1 + CodedOutputStream.ComputeEnumSize((int) rarity);
			}
			if (newUntil != 0L)
			{
				ret += 1 + CodedOutputStream.ComputeInt64Size(newUntil);
			}
			return ret;
		}

		public void MergeFrom(IconTemplate other)
		{
			if (other == null)
			{
				return;
			}
			this.name = other.name;
			this.spriteName = other.spriteName;
			this.rarity = other.rarity;
			this.newUntil = other.newUntil;
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop; a later occurrence
			// of a field overwrites an earlier one.
			while ((tag = input.ReadTag()) != 0)
			{
			switch(WireFormat.GetTagFieldNumber(tag))
			{
			default:
			input.SkipLastField();
			break;
				case 1:
				name = input.ReadString();
				break;
				case 2:
				spriteName = input.ReadString();
				break;
				case 3:
				rarity = (snake.gameconfig.CurrencyRarity) input.ReadEnum();
				break;
				case 4:
				newUntil = input.ReadInt64();
				break;
			}
			}
			}

		}

	}
