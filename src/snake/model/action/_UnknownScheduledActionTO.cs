/*
 * Holds a scheduled action whose type number has no known subclass, so it can be carried and
 * written back as received. ReadFrom fills the type number from field 999999 and the raw
 * sub-message bytes from field 999998. WriteSubMessageTo puts those bytes back without any tag,
 * and CalculateSubMessageSize counts only their length. Applying it does nothing.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using snake.model;
using protobuf;

namespace snake.model.action {
	/// <summary>
	/// Placeholder for a scheduled action whose subtype this build does not know. It keeps the type
	/// number and the subtype's raw bytes so they can be sent on unchanged.
	/// </summary>
	public class _UnknownScheduledActionTO : ScheduledActionTO, IMessage<_UnknownScheduledActionTO>, IMessage, IEquatable<_UnknownScheduledActionTO>, IDeepCloneable<_UnknownScheduledActionTO>{
		public int _inheritanceType;
		public byte[] _inheritanceBytes;

		public _UnknownScheduledActionTO() {
		}

		/// <summary>
		/// The byte array is shared by reference, not copied, and MergeFrom does the same.
		/// </summary>
		public _UnknownScheduledActionTO(_UnknownScheduledActionTO other) : this() {
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}

		/// <summary>
		/// Has no behaviour to run and returns -1 like the other one-shot actions.
		/// </summary>
		public override int Apply (BattleProcessContext battleProcessContext) {
			return -1;
		}
		
		public _UnknownScheduledActionTO Clone() {
			return new _UnknownScheduledActionTO(this); 
		}

		public override object CloneMessage () {
			return new _UnknownScheduledActionTO (this);
		}

		public override bool Equals (object other) {
			return Equals (other as _UnknownScheduledActionTO);
		} 

		public bool Equals (_UnknownScheduledActionTO other) {
	    	if (ReferenceEquals (other, null)) {
	      		return false;
	    	}
	    	if (ReferenceEquals (other, this)) {
	      		return true;
	    	}
	    	if (_inheritanceType != other._inheritanceType) return false;
	    	if (!Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
	    	return true;
	  	}

		public override int GetHashCode () {
	    	int hash = 1;
	    	if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode ();
	    	if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
		    return hash;
	    }

		/// <summary>
		/// The bytes are already-encoded subtype fields, so they are written raw; a null array
		/// writes nothing.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output) {
			if (_inheritanceBytes != null) {
				output.WriteRawBytes(_inheritanceBytes);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			if (_inheritanceBytes != null) {
				size += _inheritanceBytes.Length;
			}
			return size;
		}

		public void MergeFrom(_UnknownScheduledActionTO other) {
			if (other == null) {
				return;
			}
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}

		public override void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					// These field numbers match the 999999 and 999998 tags counted in
					// WinCondition.CalculateTotalPolySize.
					case 999999: {
						_inheritanceType = input.ReadInt32();
						break;
					}
					case 999998: {
						_inheritanceBytes = input.ReadBytesArray();
						break;
					}
				}
			}
		}
	}
}
