/*
 * Adds an item template id to EditorPointData, writing it as field 101 through the
 * WriteSubMessageTo and CalculateSubMessageSize overrides, and pairs the class with a creator that
 * returns a new empty instance.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig
{
	public class ItemEditorPointData: EditorPointData
		, IMessage<ItemEditorPointData>
		, IEquatable<ItemEditorPointData>
		, IDeepCloneable<ItemEditorPointData>
	{
		public string itemTemplateId;

		public ItemEditorPointData()
		{}
		public ItemEditorPointData(ItemEditorPointData other): this()
		{
			this.itemTemplateId = other.itemTemplateId;
		}

		public new ItemEditorPointData Clone()
		{
			return new ItemEditorPointData(this);
		}

		public override object CloneMessage()
		{
			return new ItemEditorPointData(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ItemEditorPointData);
		}

		/// <summary>
		/// Only itemTemplateId is compared here, and GetHashCode likewise uses only that field.
		/// </summary>
		public bool Equals(ItemEditorPointData other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
				}
			if (!protobuf.Comparator.Equals(itemTemplateId, other.itemTemplateId))
			{
			return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int ret = 1;
			if (itemTemplateId != null && itemTemplateId.Length != 0) ret^= itemTemplateId.GetHashCode();
			return ret;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (itemTemplateId != null)
			{
				output.WriteTag(101, WireFormat.WireType.LengthDelimited);
				output.WriteString(itemTemplateId);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int ret = 0;
			if (itemTemplateId != null)
			{
				// Field 101 needs a two-byte tag: (101 << 3) | 2 = 810, which is above 127 and so
				// takes two varint bytes.
				ret += 2 + CodedOutputStream.ComputeStringSize(itemTemplateId);
			}
			return ret;
		}

		public void MergeFrom(ItemEditorPointData other)
		{
			if (other == null)
			{
				return;
			}
			// Overwrites even when the other id is null.
			this.itemTemplateId = other.itemTemplateId;
		}

		/// <summary>
		/// Every field number other than 101 is skipped, and a repeated 101 keeps its last value.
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
				case 101:
				itemTemplateId = input.ReadString();
				break;
			}
			}
			}

		}

	public class ItemEditorPointDataCreator : protobuf.InstanceCreator
	{
		public ItemEditorPointDataCreator()
		{}

		/// <summary>
		/// Each call returns a new, empty ItemEditorPointData for the caller to fill.
		/// </summary>
		public object NewInstance() { return new ItemEditorPointData(); }
	}
}
