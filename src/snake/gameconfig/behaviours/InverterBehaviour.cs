/*
 * Wraps one child behaviour template for an inverter. CreateBehaviourTO builds the child's runtime
 * object and nests it in an InverterBehaviourTO next to a reference back to this template. The
 * child is declared as the base BehaviourTemplate, so reading, writing and sizing all pass it
 * through a PolyMessageBuilder paired with the shared BehaviourTemplateFieldReader.instance, as
 * length-delimited field 1. Copying and merging hand the child to Cloner.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class InverterBehaviour : BehaviourTemplate, IMessage<InverterBehaviour>, IMessage, IEquatable<InverterBehaviour>, IDeepCloneable<InverterBehaviour>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO()
		{
			// The child is converted by calling its own CreateBehaviourTO, so behaviour must be
			// set here. Nested inverters produce nested TOs.
			return new snake.model.InverterBehaviourTO
			{
				template = this,
				behaviour = behaviour.CreateBehaviourTO()
			};
		}

		/// <summary>
		/// Null means no child; a null child is not written and leaves the hash at 1.
		/// </summary>
		public BehaviourTemplate behaviour;

		public InverterBehaviour Clone() {
			return new InverterBehaviour(this);
		}

		public override object CloneMessage() {
			return new InverterBehaviour(this);
		}

		public InverterBehaviour()
		{
		}

		public InverterBehaviour(InverterBehaviour other) : this()
		{
			// A null child stays null in the copy instead of being passed to Cloner.
			if (other.behaviour != null) {
				behaviour = protobuf.Cloner.Clone(other.behaviour);
			}
			else {
				behaviour = null;
			}
		}

		public override bool Equals(object other){
			return Equals(other as InverterBehaviour);
		}

		public bool Equals(InverterBehaviour other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;

			if(!protobuf.Comparator.Equals(behaviour, other.behaviour))return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			if(behaviour != null)hash ^= behaviour.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if(behaviour != null){
				// The same reader instance is used in CalculateSubMessageSize, so the computed
				// size matches the bytes written.
				BehaviourTemplateFieldReader __behaviourTemplateFieldReader__ = BehaviourTemplateFieldReader.instance;
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourTemplate>(behaviour, __behaviourTemplateFieldReader__));
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (behaviour != null){
				BehaviourTemplateFieldReader __behaviourTemplateFieldReader__ = BehaviourTemplateFieldReader.instance;
				
				// The size covers the tag for field 1 plus the nested message as built by the same
				// PolyMessageBuilder pairing used for writing.
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourTemplate>(behaviour, __behaviourTemplateFieldReader__));
			}
			return size;
		}

		public void MergeFrom(InverterBehaviour other){
			if (other == null) {
				return;
			}
			// The child is replaced only when the other instance has one; a null child in the
			// other instance keeps the current child.
			if (other.behaviour != null) {
				behaviour = protobuf.Cloner.Clone(other.behaviour);
			}
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 1:
				BehaviourTemplateFieldReader __behaviourTemplateFieldReader__ = BehaviourTemplateFieldReader.instance;
				

// The builder starts empty with the shared reader; ReadMessage fills it and GetMessage returns the
// child it built. A repeated field 1 replaces the earlier child.
protobuf.PolyMessageBuilder<BehaviourTemplate> __behaviourTemplate__ = new protobuf.PolyMessageBuilder<BehaviourTemplate>(__behaviourTemplateFieldReader__);
			input.ReadMessage(__behaviourTemplate__);
			behaviour = __behaviourTemplate__.GetMessage();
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
