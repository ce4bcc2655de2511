/*
 * Behaviour template for random pathing with no settings. It creates a FindRandomPathActionTO that
 * refers back to this instance, and serializes with an empty body. Any two instances compare equal
 * and hash to 1, the size is 0, and reading skips every field.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class FindRandomPathActionTemplate : BehaviourTemplate, IMessage<FindRandomPathActionTemplate>, IMessage, IEquatable<FindRandomPathActionTemplate>, IDeepCloneable<FindRandomPathActionTemplate>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO(){
			return new snake.model.FindRandomPathActionTO
			{
				template = this
			};
		}

		public FindRandomPathActionTemplate Clone() {
			return new FindRandomPathActionTemplate(this);
		}

		public override object CloneMessage() {
			return new FindRandomPathActionTemplate(this);
		}
		public FindRandomPathActionTemplate()
		{
		}

		public FindRandomPathActionTemplate(FindRandomPathActionTemplate other) : this()
		{
		}

		public override bool Equals(object other){
			return Equals(other as FindRandomPathActionTemplate);
		}

		public bool Equals(FindRandomPathActionTemplate other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			// With no fields to compare, any two non-null instances are equal.
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			// Returns 0, matching the empty WriteSubMessageTo.
			return size;
		}

		public void MergeFrom(FindRandomPathActionTemplate other){
			if (other == null) {
				return;
			}
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			// Every field goes to the skip branch, so reading only advances the stream.
			while ((tag = input.ReadTag()) != 0){

			switch (WireFormat.GetTagFieldNumber(tag))
			{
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
