/*
 * Condition template holding one health-percentage threshold, stored as protobuf varint field 100.
 * CreateBehaviourConditionTO returns a HeroHasLowHealthConditionTO that refers back to this
 * template, from which the threshold is read. Zero is the default value and is neither written nor
 * hashed.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class HeroHasLowHealthConditionTemplate : BehaviourConditionTemplate, IMessage<HeroHasLowHealthConditionTemplate>, IMessage, IEquatable<HeroHasLowHealthConditionTemplate>, IDeepCloneable<HeroHasLowHealthConditionTemplate>{
		/// <summary>
		/// This is the conversion step FindPathToClosestItemActionTemplate.CreateBehaviourTO calls
		/// on an entry's condition template when one is present.
		/// </summary>
		public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO()
		{
			return new snake.model.HeroHasLowHealthConditionTO
			{
				template = this
			};
		}

		/// <summary>
		/// No range check here, so values outside 0–100 are stored and serialized as given.
		/// </summary>
		public int healthPercentage;

		public HeroHasLowHealthConditionTemplate Clone() {
			return new HeroHasLowHealthConditionTemplate(this);
		}

		public override object CloneMessage() {
			return new HeroHasLowHealthConditionTemplate(this);
		}

		public HeroHasLowHealthConditionTemplate()
		{
		}

		public HeroHasLowHealthConditionTemplate(HeroHasLowHealthConditionTemplate other) : this()
		{
			healthPercentage = other.healthPercentage;
		}

		public override bool Equals(object other){
			return Equals(other as HeroHasLowHealthConditionTemplate);
		}

		public bool Equals(HeroHasLowHealthConditionTemplate other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			if(healthPercentage != other.healthPercentage)return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			if(healthPercentage != 0)hash ^= healthPercentage.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output){
			// A threshold of 0 writes nothing, and reading it back leaves the default 0, so the
			// round trip holds.
			if (healthPercentage != 0){
				output.WriteTag(100, WireFormat.WireType.Varint);
				output.WriteInt32(healthPercentage);
			}
		}

		public override int CalculateSubMessageSize(){
			int size = 0;
			if (healthPercentage != 0){
				// Field 100 needs a 2-byte tag; a threshold of 30 adds 3 bytes.
				size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(healthPercentage);
			}
			return size;
		}

		public void MergeFrom(HeroHasLowHealthConditionTemplate other){
			if (other == null) {
				return;
			}
			// Overwrites unconditionally, so merging in 0 clears the threshold.
			healthPercentage = other.healthPercentage;
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 100:
				// If field 100 repeats, the last value read wins.
				healthPercentage = input.ReadInt32();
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
