/*
 * Scheduled action that ends one item, chosen by id, when it runs. Apply looks the id up in
 * progress.items and calls EndItem on it, does nothing if the item is gone, and then returns -1
 * like the other one-shot actions. itemId is stored as protobuf field 101, with the same two-byte
 * tag and size rules as the other actions.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using protobuf;
using snake.model;
using snake.model.items;

namespace snake.model.action {
	public class DestroyItemActionTO : ScheduledActionTO, IMessage<DestroyItemActionTO>, IMessage, IEquatable<DestroyItemActionTO>, IDeepCloneable<DestroyItemActionTO>{
		public int itemId;

		public DestroyItemActionTO() {
		}

		public DestroyItemActionTO(DestroyItemActionTO other) : this() {
			itemId = other.itemId;
		}

		public override int Apply (BattleProcessContext context) {
			// An item that was already removed makes this a no-op, so a late or repeated destroy
			// does not throw from the dictionary indexer.
			if (context.progress.items.ContainsKey(itemId)) {
				ItemTO item = context.progress.items[itemId];
				item.EndItem(context);
			}

			return -1;
		}

		public DestroyItemActionTO Clone() {
			return new DestroyItemActionTO(this); 
		}

		public override object CloneMessage () {
			return new DestroyItemActionTO (this);
		}

		public override bool Equals (object other) {
			return Equals (other as DestroyItemActionTO);
		} 

		public bool Equals (DestroyItemActionTO other) {
	    	if (ReferenceEquals (other, null)) {
	      		return false;
	    	}
	    	if (ReferenceEquals (other, this)) {
	      		return true;
	    	}
	    	if (itemId != other.itemId) return false;
	    	return true;
	  	}

		public override int GetHashCode () {
	    	int hash = 1;
	    	if (itemId != 0) hash ^= itemId.GetHashCode ();
		    return hash;
	    }

		/// <summary>
		/// A zero itemId is not written and reads back as zero.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output) {
			if (itemId != 0) {
				output.WriteRawTag(168, 6);
				output.WriteInt32(itemId);
			}
		}

		/// <summary>
		/// Two bytes of tag plus the varint size of itemId.
		/// </summary>
		public override int CalculateSubMessageSize() {
			int size = 0;
			if (itemId != 0) {
				size += 2 + CodedOutputStream.ComputeInt32Size(itemId);
			}
			return size;
		}

		public void MergeFrom(DestroyItemActionTO other) {
			if (other == null) {
				return;
			}
			itemId = other.itemId;
		}

		public override void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 101: {
						itemId = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
