/*
 * Stores a direction and a distance for a free-space check behaviour, as protobuf varint fields 1
 * and 2. CreateBehaviourTO wraps this template in a FreeSpaceCheckerActionTO that reads both
 * settings through its back-reference. A zero value in either field counts as the default: it is
 * not written and not mixed into the hash.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class FreeSpaceChecker : BehaviourTemplate, IMessage<FreeSpaceChecker>, IMessage, IEquatable<FreeSpaceChecker>, IDeepCloneable<FreeSpaceChecker>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO(){
			return new snake.model.FreeSpaceCheckerActionTO
			{
				template = this
			};
		}

		/// <summary>
		/// Written as its integer value under field 1; the enum member with value 0 is never
		/// written.
		/// </summary>
		public Direction direction;
		/// <summary>
		/// Written under field 2; 0 is not written.
		/// </summary>
		public int distance;

		public FreeSpaceChecker Clone() {
			return new FreeSpaceChecker(this);
		}

		public override object CloneMessage() {
			return new FreeSpaceChecker(this);
		}
		public FreeSpaceChecker()
		{
		}

		public FreeSpaceChecker(FreeSpaceChecker other) : this()
		{
			direction = other.direction;
			distance = other.distance;
		}

		public override bool Equals(object other){
			return Equals(other as FreeSpaceChecker);
		}

		public bool Equals(FreeSpaceChecker other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			if(direction != other.direction)return false;
			if(distance != other.distance)return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			if(direction != 0)hash ^= direction.GetHashCode();
			if(distance != 0)hash ^= distance.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			// Fields are written in number order, 1 then 2. A direction with value 2 and a
			// distance of 5 take 1 tag byte and 1 value byte each, 4 bytes in total.
			if (direction != 0){
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteEnum((int) direction);
			}
			if (distance != 0){
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteInt32(distance);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (direction != 0){
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeEnumSize((int) direction);
			}
			if (distance != 0){
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(distance);
			}
			return size;
		}

		public void MergeFrom(FreeSpaceChecker other){
			if (other == null) {
				return;
			}
			// Overwrites both fields, even with zero values from the other instance.
			direction = other.direction;
			distance = other.distance;
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 1:
				// The integer read is cast without a range check, so values outside the declared
				// enum members are kept as they are.
				direction = (Direction) input.ReadEnum();
				break;
			case 2:
				distance = input.ReadInt32();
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
