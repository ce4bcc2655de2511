/*
 * Holds one integer setting for an enemy-pathing behaviour and stores it as protobuf varint field
 * 100. CreateBehaviourTO returns a FindPathToEnemyActionTO that refers back to this template, so
 * the runtime side reads distanceToEnemy through it. Zero is the default value: it is neither
 * written nor mixed into the hash.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class FindPathToEnemyActionTemplate : BehaviourTemplate, IMessage<FindPathToEnemyActionTemplate>, IMessage, IEquatable<FindPathToEnemyActionTemplate>, IDeepCloneable<FindPathToEnemyActionTemplate>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO(){
			return new snake.model.FindPathToEnemyActionTO
			{
				template = this
			};
		}

		/// <summary>
		/// Stored as field 100; a value of 0 is the same as the field being absent on the wire.
		/// </summary>
		public int distanceToEnemy;

		public FindPathToEnemyActionTemplate Clone() {
			return new FindPathToEnemyActionTemplate(this);
		}

		public override object CloneMessage() {
			return new FindPathToEnemyActionTemplate(this);
		}
		public FindPathToEnemyActionTemplate()
		{
		}

		public FindPathToEnemyActionTemplate(FindPathToEnemyActionTemplate other) : this()
		{
			distanceToEnemy = other.distanceToEnemy;
		}

		public override bool Equals(object other){
			return Equals(other as FindPathToEnemyActionTemplate);
		}

		public bool Equals(FindPathToEnemyActionTemplate other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			if(distanceToEnemy != other.distanceToEnemy)return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			if(distanceToEnemy != 0)hash ^= distanceToEnemy.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			// Skipping zero still round-trips, because an unread field stays 0.
			if (distanceToEnemy != 0){
				output.WriteTag(100, WireFormat.WireType.Varint);
				output.WriteInt32(distanceToEnemy);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (distanceToEnemy != 0){
				// Field 100 needs a 2-byte tag, and small positive values need 1 byte. A distance
				// of 3 therefore adds 3 bytes, while negative int32 values take 10 bytes.
				size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(distanceToEnemy);
			}
			return size;
		}

		public void MergeFrom(FindPathToEnemyActionTemplate other){
			if (other == null) {
				return;
			}
			// Overwrites unconditionally, so merging in a 0 clears this value.
			distanceToEnemy = other.distanceToEnemy;
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 100:
				// If field 100 appears more than once, the last value read wins.
				distanceToEnemy = input.ReadInt32();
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
