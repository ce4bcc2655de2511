/*
 * Carries one millisecond limit as a protobuf message whose default, 30000, is never written and
 * comes back on reading only because each new instance starts at that value.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig
{
	public class InAppPurchaseConfig: IMessage<InAppPurchaseConfig>
		, IEquatable<InAppPurchaseConfig>
		, IDeepCloneable<InAppPurchaseConfig>
	{
		/// <summary>
		/// WriteTo, CalculateSize and GetHashCode each test against 30000 literally, so changing
		/// this default means changing those checks too.
		/// </summary>
		public long maxTimeBetweenReceiptCreationAndValidationRequestMS=30000L;

		public InAppPurchaseConfig()
		{}
		public InAppPurchaseConfig(InAppPurchaseConfig other): this()
		{
			this.maxTimeBetweenReceiptCreationAndValidationRequestMS = other.maxTimeBetweenReceiptCreationAndValidationRequestMS;
		}

		public InAppPurchaseConfig Clone()
		{
			return new InAppPurchaseConfig(this);
		}

		public object CloneMessage()
		{
			return new InAppPurchaseConfig(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as InAppPurchaseConfig);
		}

		public bool Equals(InAppPurchaseConfig other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
				}
			if (maxTimeBetweenReceiptCreationAndValidationRequestMS!=other.maxTimeBetweenReceiptCreationAndValidationRequestMS)
			{
			return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int ret = 1;
			if (maxTimeBetweenReceiptCreationAndValidationRequestMS != 30000L) ret^= maxTimeBetweenReceiptCreationAndValidationRequestMS.GetHashCode();
			return ret;
		}

		public void WriteTo(CodedOutputStream output)
		{
			// A value equal to the default is omitted, so a reader ends up with 30000 only if it
			// starts from a fresh instance.
			if (maxTimeBetweenReceiptCreationAndValidationRequestMS != 30000L)
			{
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt64(maxTimeBetweenReceiptCreationAndValidationRequestMS);
			}
		}

		public int CalculateSize()
		{
			int ret = 0;
			if (maxTimeBetweenReceiptCreationAndValidationRequestMS != 30000L)
			{
				// For example 60000 needs a 3-byte varint (it is at least 16384 and below
				// 2097152), plus 1 tag byte, giving 4.
				ret += 1 + CodedOutputStream.ComputeInt64Size(maxTimeBetweenReceiptCreationAndValidationRequestMS);
			}
			return ret;
		}

		public void MergeFrom(InAppPurchaseConfig other)
		{
			if (other == null)
			{
				return;
			}
			// Copies unconditionally, so merging a default-valued instance resets this one to
			// 30000.
			this.maxTimeBetweenReceiptCreationAndValidationRequestMS = other.maxTimeBetweenReceiptCreationAndValidationRequestMS;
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
				maxTimeBetweenReceiptCreationAndValidationRequestMS = input.ReadInt64();
				break;
			}
			}
			}

		}

	}
