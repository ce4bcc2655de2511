/*
 * Condition template with two integer settings for comparing against the closest enemy:
 * minionValueRatioComparedToHero as varint field 100 and weakerScorePercentage as varint field
 * 102. CreateBehaviourConditionTO returns an IsClosestEnemyWeakerConditionTO that refers back to
 * this template. The defaults differ, 0 for the first and 100 for the second. Each field's default
 * is omitted from the wire and from the hash. The constructor sets 100 up front, so a message
 * without field 102 reads back as 100.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class IsClosestEnemyWeakerConditionTemplate : BehaviourConditionTemplate, IMessage<IsClosestEnemyWeakerConditionTemplate>, IMessage, IEquatable<IsClosestEnemyWeakerConditionTemplate>, IDeepCloneable<IsClosestEnemyWeakerConditionTemplate>{
		public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO()
		{
			return new snake.model.IsClosestEnemyWeakerConditionTO
			{
				template = this
			};
		}

		/// <summary>
		/// Default 0, not written when 0.
		/// </summary>
		public int minionValueRatioComparedToHero;
		/// <summary>
		/// Default 100, not written when 100.
		/// </summary>
		public int weakerScorePercentage;

		public IsClosestEnemyWeakerConditionTemplate Clone() {
			return new IsClosestEnemyWeakerConditionTemplate(this);
		}

		public override object CloneMessage() {
			return new IsClosestEnemyWeakerConditionTemplate(this);
		}
		public IsClosestEnemyWeakerConditionTemplate()
		{
			// Set before any read or copy, and the copy constructor runs this first and then
			// overwrites it. Without it, a value of 100 that the writer omitted would read back as
			// 0.
			weakerScorePercentage = 100;
		}

		/// <summary>
		/// Chains to the default constructor, so the 100 default is applied before the copy
		/// overwrites both fields.
		/// </summary>
		public IsClosestEnemyWeakerConditionTemplate(IsClosestEnemyWeakerConditionTemplate other) : this()
		{
			minionValueRatioComparedToHero = other.minionValueRatioComparedToHero;
			weakerScorePercentage = other.weakerScorePercentage;
		}

		public override bool Equals(object other){
			return Equals(other as IsClosestEnemyWeakerConditionTemplate);
		}

		public bool Equals(IsClosestEnemyWeakerConditionTemplate other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			if(minionValueRatioComparedToHero != other.minionValueRatioComparedToHero)return false;
			if(weakerScorePercentage != other.weakerScorePercentage)return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			if(minionValueRatioComparedToHero != 0)hash ^= minionValueRatioComparedToHero.GetHashCode();
			// Compares against 100 rather than 0, so the default leaves the hash at 1, consistent
			// with the writer.
			if(weakerScorePercentage != 100)hash ^= weakerScorePercentage.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output){
			if (minionValueRatioComparedToHero != 0){
				output.WriteTag(100, WireFormat.WireType.Varint);
				output.WriteInt32(minionValueRatioComparedToHero);
			}
			// A value of 80 writes a 2-byte tag for field 102 plus 1 value byte; 100 writes
			// nothing.
			if (weakerScorePercentage != 100){
				output.WriteTag(102, WireFormat.WireType.Varint);
				output.WriteInt32(weakerScorePercentage);
			}
		}

		public override int CalculateSubMessageSize(){
			int size = 0;
			if (minionValueRatioComparedToHero != 0){
				size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(minionValueRatioComparedToHero);
			}
			// Mirrors the checks in WriteSubMessageTo so the size matches the written bytes.
			if (weakerScorePercentage != 100){
				size += CodedOutputStream.ComputeTagSize(102) + CodedOutputStream.ComputeInt32Size(weakerScorePercentage);
			}
			return size;
		}

		public void MergeFrom(IsClosestEnemyWeakerConditionTemplate other){
			if (other == null) {
				return;
			}
			minionValueRatioComparedToHero = other.minionValueRatioComparedToHero;
			// Overwrites both fields unconditionally with the other instance's values.
			weakerScorePercentage = other.weakerScorePercentage;
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 100:
				minionValueRatioComparedToHero = input.ReadInt32();
				break;
			case 102:
				// If field 102 repeats, the last value read wins.
				weakerScorePercentage = input.ReadInt32();
				break;
			default:
				// Field numbers other than 100 and 102 are skipped.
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
