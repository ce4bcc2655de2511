/*
 * Turns a configured list of conditional item entries into a runtime behaviour object, and stores
 * that list as protobuf field 100. CreateBehaviourTO builds one ConditionalItemTO per entry, in
 * list order. Each TO gets the entry's item template, and a converted condition only when the
 * entry has one. Reading, writing and size calculation all use the shared conditionalItemsMeta
 * descriptor, so the field number and the element factory are defined in one place. Copying,
 * equality and hashing treat the list as a single value.
 */
namespace snake.gameconfig.behaviours
{
	using System;
	using System.Collections.Generic;
	using Google.Protobuf;
	using Google.Protobuf.Collections;
	using scg = global::System.Collections.Generic;
	#region Messages

	public class FindPathToClosestItemActionTemplate : BehaviourTemplate, IMessage<FindPathToClosestItemActionTemplate>, IMessage, IEquatable<FindPathToClosestItemActionTemplate>, IDeepCloneable<FindPathToClosestItemActionTemplate>
	{
		public override snake.model.BehaviourTO CreateBehaviourTO()
		{
			snake.model.FindPathToClosestItemActionTO behaviourTO = new snake.model.FindPathToClosestItemActionTO();
			// The runtime object keeps a reference back to this template instead of copying its
			// settings.
			behaviourTO.template = this;
			behaviourTO.conditionalItems = new List<snake.model.ConditionalItemTO>();
			for(int i = 0; i < conditionalItems.Count; i++){
				ConditionalItemTemplate itemTemplate = conditionalItems[i];
				snake.model.ConditionalItemTO conditionalItemTO = new snake.model.ConditionalItemTO();
				conditionalItemTO.itemTemplate = itemTemplate.itemTemplate;
				// Entries without a condition template leave the TO's condition unset, so code
				// reading the TO must allow a null condition.
				if(itemTemplate.conditionTemplate != null)conditionalItemTO.condition = itemTemplate.conditionTemplate.CreateBehaviourConditionTO();
				behaviourTO.conditionalItems.Add(conditionalItemTO);
			}
			return behaviourTO;
		}

		/// <summary>
		/// Descriptor shared by ReadFrom, WriteSubMessageTo and CalculateSubMessageSize: field 100,
		/// length-delimited, with a factory that makes an empty ConditionalItemTemplate for each
		/// element read.
		/// </summary>
		public static protobuf.FieldMeta<ConditionalItemTemplate> conditionalItemsMeta = new protobuf.FieldMeta<ConditionalItemTemplate>(false, 100, WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<ConditionalItemTemplate>(()=>{ return new ConditionalItemTemplate(); }));
		public List<ConditionalItemTemplate> conditionalItems = new List<ConditionalItemTemplate>();

		public FindPathToClosestItemActionTemplate Clone() {
			return new FindPathToClosestItemActionTemplate(this);
		}

		public override object CloneMessage() {
			return new FindPathToClosestItemActionTemplate(this);
		}

		public FindPathToClosestItemActionTemplate()
		{
		}

		public FindPathToClosestItemActionTemplate(FindPathToClosestItemActionTemplate other) : this()
		{
			// The copy constructor hands the whole list to Cloner rather than copying entries
			// here.
			conditionalItems = protobuf.Cloner.Clone(other.conditionalItems);
		}

		public override bool Equals(object other){
			return Equals(other as FindPathToClosestItemActionTemplate);
		}

		public bool Equals(FindPathToClosestItemActionTemplate other){
			if(ReferenceEquals(other, null))return false;
			if(ReferenceEquals(other, this))return true;
			if(!protobuf.Comparator.Equals(conditionalItems, other.conditionalItems))return false;
			return true;
		}

		public override int GetHashCode(){
			int hash = 1;
			// The XOR starts from 1, so the result depends only on the list's hash as computed by
			// Comparator.
			hash ^= protobuf.Comparator.GetHashCode(conditionalItems);
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
				protobuf.FieldCodec.WriteTo<ConditionalItemTemplate>(output, conditionalItemsMeta, conditionalItems);
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			// Uses the same descriptor and list as WriteSubMessageTo, so the computed size matches
			// the bytes actually written.
			size += protobuf.FieldCodec.CalculateSize<ConditionalItemTemplate>(conditionalItemsMeta, conditionalItems);
			return size;
		}

		public void MergeFrom(FindPathToClosestItemActionTemplate other){
			if (other == null) {
				return;
			}
			// Appends the other list's entries instead of replacing this list: merging 3 entries
			// into 2 leaves 5.
			conditionalItems.AddRange(other.conditionalItems);
		}

		public override void ReadFrom(CodedInputStream input){
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop. Each field-100
			// occurrence adds one element, so reading into a non-empty list extends it.
			while ((tag = input.ReadTag()) != 0){
			switch (WireFormat.GetTagFieldNumber(tag))
			{
			case 100:
				protobuf.FieldCodec.ReadInto<ConditionalItemTemplate>(input, conditionalItemsMeta, (v)=>{ conditionalItems.Add(v); });
				break;
			default:
				// Unknown field numbers are skipped, so data with extra fields still loads.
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
