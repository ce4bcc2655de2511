/*
 * Names one item template by string id for an item-pathing behaviour, stored as protobuf string
 * field 100. CreateBehaviourTO returns a FindPathToItemActionTO that refers back to this template,
 * which is where the id is read from. Null means unset and is not written, while an empty string
 * is still written.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class FindPathToItemActionTemplate : BehaviourTemplate, IMessage<FindPathToItemActionTemplate>, IMessage, IEquatable<FindPathToItemActionTemplate>, IDeepCloneable<FindPathToItemActionTemplate>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO(){
			return new snake.model.FindPathToItemActionTO
			{
				template = this
			};
		}

		/// <summary>
		/// Null is the unset state; serialization checks only for null, not for an empty string.
		/// </summary>
		public string itemTemplateId;

		public FindPathToItemActionTemplate Clone() {
			return new FindPathToItemActionTemplate(this);
		}

		public override object CloneMessage() {
			return new FindPathToItemActionTemplate(this);
		}
		public FindPathToItemActionTemplate()
		{
		}

		public FindPathToItemActionTemplate(FindPathToItemActionTemplate other) : this()
		{
			itemTemplateId = other.itemTemplateId;
		}

		public override bool Equals(object other){
			return Equals(other as FindPathToItemActionTemplate);
		}

		public bool Equals(FindPathToItemActionTemplate other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			if(!protobuf.Comparator.Equals(itemTemplateId, other.itemTemplateId))return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			// Null and empty ids both leave the hash at 1.
			if(itemTemplateId != null && itemTemplateId.Length != 0)hash ^= itemTemplateId.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			// An empty string is still written, as the tag plus a zero length. An id of "ab" takes
			// 2 tag bytes, 1 length byte and 2 data bytes, 5 in all.
			if(itemTemplateId != null){
				output.WriteTag(100, WireFormat.WireType.LengthDelimited);
				output.WriteString(itemTemplateId);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (itemTemplateId != null){
				size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeStringSize(itemTemplateId);
			}
			return size;
		}

		public void MergeFrom(FindPathToItemActionTemplate other){
			if (other == null) {
				return;
			}
			// Overwrites unconditionally, so merging in a null id clears this one.
			itemTemplateId = other.itemTemplateId;
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 100:
				// If field 100 repeats, the last string read wins.
				itemTemplateId = input.ReadString();
				break;
			default:
				input.SkipLastField();
				break;
			}
			}
		}

	}


	#endregion


	#region Output
	#endregion


}
