/*
 * Behaviour template with no settings that produces a new IdleActionTO. It serializes with an
 * empty body, any two instances compare equal, and reading skips every field.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class Idle : BehaviourTemplate, IMessage<Idle>, IMessage, IEquatable<Idle>, IDeepCloneable<Idle>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO(){
			// The runtime object is returned without a template reference being set on it.
			snake.model.IdleActionTO behaviourTO = new snake.model.IdleActionTO();
			return behaviourTO;
		}

		public Idle Clone() {
			return new Idle(this);
		}

		public override object CloneMessage() {
			return new Idle(this);
		}
		public Idle()
		{
		}

		public Idle(Idle other) : this()
		{
		}

		public override bool Equals(object other){
			return Equals(other as Idle);
		}

		public bool Equals(Idle other){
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

		public void MergeFrom(Idle other){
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
