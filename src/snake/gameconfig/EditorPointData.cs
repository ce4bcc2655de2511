/*
 * Defines the abstract base of a polymorphic protobuf message for editor point data, plus a field
 * reader for it. Serialization is split into an abstract part, which writes and sizes nothing, and
 * a subclass part that each concrete type supplies. The total poly size frames the subclass
 * payload with a type-number field and a length-prefixed body. The type number comes from the
 * polymorphism registry, or from the value stored in an unknown placeholder.
 */
using System;
using Google.Protobuf;
using protobuf;
using pb = global::Google.Protobuf;

namespace snake.gameconfig {
	public abstract class EditorPointData : IPolyMessage {
		public bool SetAbstractMessageField(int fieldNumber, object value){
			// No fields belong to the abstract level, so no field number is ever accepted here.
			return false;
		}
		
		public void WriteTo(pb::CodedOutputStream output) {
			WriteAbstractMessageTo(output);
			WriteSubMessageTo(output);
		}

		public void WriteAbstractMessageTo(pb::CodedOutputStream output) {
			
		}

		public int CalculateSize() {
			return CalculateAbstractMessageSize() + CalculateSubMessageSize();
		}

		public int CalculateAbstractMessageSize() {
			int size = 0;
			return size;
		}
		
		public abstract void WriteSubMessageTo(pb::CodedOutputStream output);

		public int GetInheritanceType() {
			// Unknown placeholders carry the type number they were created with, since their
			// runtime type has no registry entry to look up.
			if (this is _UnknownEditorPointData) {
				return (this as _UnknownEditorPointData)._inheritanceType;
			}
			return PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
		}
		
		/// <summary>
		/// This returns the full size for this object, including the type id and
		/// size.
		/// </summary>
		public virtual int CalculateTotalPolySize() {
			int size = 0;
			int inhType = GetInheritanceType();
			// Tags for field numbers this large take four bytes each, so a type number of 3 adds 4
			// + 1 bytes here.
			size += pb::CodedOutputStream.ComputeTagSize(999999) + pb::CodedOutputStream.ComputeInt32Size(inhType);
			size += pb::CodedOutputStream.ComputeTagSize(999998);
			int msgSize = CalculateSubMessageSize();
			size += pb::CodedOutputStream.ComputeInt32Size(msgSize) + msgSize;
			size += CalculateAbstractMessageSize();
			return size;
		}
		
		public abstract int CalculateSubMessageSize();
		public abstract void ReadFrom(pb::CodedInputStream input);
		public abstract object CloneMessage();
		public static EditorPointData UnknownInstance(int polyTypeNumber, byte[] data) {
			return new _UnknownEditorPointData {
				_inheritanceType = polyTypeNumber,
				_inheritanceBytes = data
			};
		}
	}

	public class EditorPointDataFieldReader : IPolyMessageFieldReader {
		public static EditorPointDataFieldReader instance = new EditorPointDataFieldReader();
		public IPolyFieldValue ReadField(int fieldNumber, pb::CodedInputStream input) {
			IPolyFieldValue value = new IPolyFieldValue(fieldNumber);
			switch(fieldNumber){
				default:
					// The abstract type declares no fields, so every field is skipped and flagged
					// as ignored.
					input.SkipLastField();
					value.ignore = true;
					break;
			}
			return value;
		}
		
		public Type GetAbstractionType() {
			return typeof(EditorPointData);
		}
	}
}
