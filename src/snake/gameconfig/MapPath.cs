/*
 * Stores a path as a distance and an ordered list of LongPosition points, with protobuf encoding
 * where distance is varint field 1 and points are repeated field 2. WriteTo and CalculateSize
 * apply the same per-field conditions, so a change to one must be matched in the other.
 */
namespace snake.gameconfig {

	public class MapPath : Google.Protobuf.IMessage<MapPath>, Google.Protobuf.IMessage, System.IEquatable<MapPath>, Google.Protobuf.IDeepCloneable<MapPath> {

		public long distance;
		public System.Collections.Generic.List<LongPosition> points = new System.Collections.Generic.List<LongPosition>();

		public MapPath() {
		}

		public MapPath(MapPath other) : this() {
			distance = other.distance;
			points = protobuf.Cloner.Clone(other.points);
		}

		public MapPath Clone() {
			return new MapPath(this);
		}

		public object CloneMessage() { 
			return new MapPath(this);
		}

		public override bool Equals(object other) {
			return Equals(other as MapPath);
		}

		public bool Equals(MapPath other) {
			if (System.Object.ReferenceEquals(other, null)) {
				return false;
			}

			if (System.Object.ReferenceEquals(other, this)) {
				return true;
			}

			if (distance != other.distance) return false;
			if (!protobuf.Comparator.Equals(points, other.points)) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (distance != 0L) hash ^= distance.GetHashCode();
			hash ^= protobuf.Comparator.GetHashCode(points);
			return hash;
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// A zero distance is left out of the output. ReadFrom then leaves the field at its
			// default 0, so zero round-trips without writing any bytes.
			if (distance != 0L) {
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt64(distance);
			}
			protobuf.FieldCodec.WriteTo(output, pointsMeta, points);
		}
	
		public int CalculateSize() {
			int size = 0;
			if (distance != 0L) {
				// One tag byte plus the varint length: a distance of 300 costs 1 + 2 = 3 bytes,
				// and any negative value takes the full 10-byte varint, 11 bytes in all.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(distance);
			}
			size += protobuf.FieldCodec.CalculateSize(pointsMeta, points);
			return size;
		}

		/// <summary>
		/// distance is taken from other unconditionally, so a zero there replaces a nonzero value
		/// here. points are appended after the existing ones.
		/// </summary>
		public void MergeFrom(MapPath other) {
			if (other == null) return;
			distance = other.distance;
			points.AddRange(other.points);
		}

		public void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			// Fields may come in any order. Each field-2 record appends one point, and unknown
			// fields are skipped.
			while ((tag = input.ReadTag()) != 0) {
				var field = Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
				switch (field) {
					case 1: 
						distance = input.ReadInt64();
						break;
					case 2: 
						protobuf.FieldCodec.ReadInto(input, pointsMeta, v => points.Add(v));
						break;
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		public static protobuf.FieldMeta<LongPosition> pointsMeta = new protobuf.FieldMeta<LongPosition>(
			false, 2, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<LongPosition>(() => new LongPosition()));
	}

}
