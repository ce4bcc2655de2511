/*
 * Holds a radius setting for a nearby-collidable check, stored as protobuf varint field 1.
 * CreateBehaviourTO returns an IsCollidableNearTO that refers back to this template, from which
 * the radius is read. Zero is the default value and is neither written nor hashed.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class IsCollidableNear : BehaviourTemplate, IMessage<IsCollidableNear>, IMessage, IEquatable<IsCollidableNear>, IDeepCloneable<IsCollidableNear>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO(){
			return new snake.model.IsCollidableNearTO
			{
				template = this
			};
		}

		/// <summary>
		/// No range check here; a negative radius would be written as a 10-byte int32 varint.
		/// </summary>
		public int radius;

		public IsCollidableNear Clone() {
			return new IsCollidableNear(this);
		}

		public override object CloneMessage() {
			return new IsCollidableNear(this);
		}
		public IsCollidableNear()
		{
		}

		public IsCollidableNear(IsCollidableNear other) : this()
		{
			radius = other.radius;
		}

		public override bool Equals(object other){
			return Equals(other as IsCollidableNear);
		}

		public bool Equals(IsCollidableNear other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			if(radius != other.radius)return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			if(radius != 0)hash ^= radius.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output){
			// Field 1 needs a 1-byte tag, so a radius of 4 writes 2 bytes; a radius of 0 writes
			// nothing.
			if (radius != 0){
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt32(radius);
			}
		}

		public override int CalculateSubMessageSize(){
			int size = 0;
			if (radius != 0){
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(radius);
			}
			return size;
		}

		public void MergeFrom(IsCollidableNear other){
			if (other == null) {
				return;
			}
			// Overwrites unconditionally, so merging in 0 clears the radius.
			radius = other.radius;
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 1:
				// If field 1 repeats, the last value read wins.
				radius = input.ReadInt32();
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
