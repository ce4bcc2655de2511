/*
 * Holds a named list of editor points as a protobuf message. Field 1 is the point type string, and
 * field 2 repeats EditorPoint sub-messages through a shared field codec. Writing, sizing and
 * reading handle the fields in the same order, and cloning deep-copies the list.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using pb = global::Google.Protobuf;

namespace snake.gameconfig {
	public class EditorPointList : pb::IMessage<EditorPointList> {
		public string pointType;
		public List<EditorPoint> editorPoints = new List<EditorPoint>();
		public static FieldMeta<EditorPoint> editorPointsMeta = new FieldMeta<EditorPoint>(
			false,
			2,
			pb::WireFormat.WireType.LengthDelimited,
			new MessageClassCodec<EditorPoint>(() => new EditorPoint())
		);

		public EditorPointList() {
		}
		public EditorPointList(EditorPointList other): this() {
			pointType = other.pointType;
			// Points are cloned rather than shared, so editing the copy leaves the source's points
			// untouched.
			editorPoints = Cloner.Clone(other.editorPoints);
		}

		public EditorPointList Clone() {
			return new EditorPointList(this);
		}
		public object CloneMessage() {
			return new EditorPointList(this);
		}

		public override bool Equals(object other) {
			return Equals(other as EditorPointList);
		}

		public bool Equals(EditorPointList other) {
			if (ReferenceEquals(other, null)) { return false; }
			if (ReferenceEquals(other, this)) { return true; }
			if (!Comparator.Equals<string>(pointType, other.pointType)) return false;
			if (!Comparator.Equals<EditorPoint>(editorPoints, other.editorPoints)) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if(pointType != null && pointType.Length != 0) { hash ^= pointType.GetHashCode(); }
			hash ^= editorPoints.GetHashCode();
			return hash;
		}

		public void WriteTo(pb::CodedOutputStream output) {
			if(pointType != null) {
				// Tag 10 is field 1 with the length-delimited wire type. An empty string is still
				// written; only null is left out.
				output.WriteRawTag(10);
				output.WriteString(pointType);
			}
			FieldCodec.WriteTo(output, editorPointsMeta, editorPoints);
		}

		public int CalculateSize() {
			int size = 0;
			// The leading 1 is the one-byte tag written for field 1.
			if(pointType != null) { size += 1 + pb::CodedOutputStream.ComputeStringSize(pointType); }
			size += FieldCodec.CalculateSize(editorPointsMeta, editorPoints);
			return size;
		}

		public void MergeFrom(EditorPointList other) {
			if(other == null) { return; }
			// pointType is overwritten even when the other value is null. Points are appended as
			// the same references, not cloned.
			pointType = other.pointType;
			editorPoints.AddRange(other.editorPoints);
		}
		
		public void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// A zero tag ends the loop at the end of input, and fields with any other number are
			// skipped.
			while((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1:
					pointType = input.ReadString();
					break;
				case 2:
					// Each decoded point is appended, so reading into a non-empty instance keeps
					// the points already there.
					FieldCodec.ReadInto(
						input,
						editorPointsMeta,
						v => { editorPoints.Add(v); }
					);
					break;
				}
			}
		}
    }
}
