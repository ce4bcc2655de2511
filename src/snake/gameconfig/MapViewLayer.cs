/*
 * Describes one drawing layer of a map view: a name, its tiles and a float z, encoded as protobuf
 * fields 1, 2 and 3. WriteTo and CalculateSize follow the same per-field conditions, so a change
 * to one must be copied to the other. ReadFrom appends tiles and overwrites name and z.
 */
namespace snake.gameconfig {

	public class MapViewLayer : Google.Protobuf.IMessage<MapViewLayer>, Google.Protobuf.IMessage, System.IEquatable<MapViewLayer>, Google.Protobuf.IDeepCloneable<MapViewLayer> {

		public string name;
		public System.Collections.Generic.List<MapViewTile> tiles = new System.Collections.Generic.List<MapViewTile>();
		public float z;

		public MapViewLayer() {
		}

		public MapViewLayer(MapViewLayer other) : this() {
			name = other.name;
			tiles = protobuf.Cloner.Clone(other.tiles);
			z = other.z;
		}

		public MapViewLayer Clone() {
			return new MapViewLayer(this);
		}

		public object CloneMessage() { 
			return new MapViewLayer(this);
		}

		public override bool Equals(object other) {
			return Equals(other as MapViewLayer);
		}

		public bool Equals(MapViewLayer other) {
			if (System.Object.ReferenceEquals(other, null)) {
				return false;
			}

			if (System.Object.ReferenceEquals(other, this)) {
				return true;
			}

			if (!protobuf.Comparator.Equals(name, other.name)) return false;
			if (!protobuf.Comparator.Equals(tiles, other.tiles)) return false;
			if (z != other.z) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// A null name and an empty name both leave the hash unchanged, and a zero z is skipped
			// the same way.
			if (name != null && name.Length != 0) hash ^= name.GetHashCode();
			hash ^= protobuf.Comparator.GetHashCode(tiles);
			if (z != 0F) hash ^= z.GetHashCode();
			return hash;
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// Only a null name is omitted. An empty string is still written, costing a tag byte
			// and a zero length byte, 2 bytes in all.
			if (name != null) {
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(name);
			}
			protobuf.FieldCodec.WriteTo(output, tilesMeta, tiles);
			// A zero z is omitted. Since -0F != 0F is false in C#, a negative zero is dropped as
			// well and reads back as 0.
			if (z != 0F) {
				output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Fixed32);
				output.WriteFloat(z);
			}
		}
	
		public int CalculateSize() {
			int size = 0;
			if (name != null) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(name);
			}
			size += protobuf.FieldCodec.CalculateSize(tilesMeta, tiles);
			if (z != 0F) {
				// The tag for field 3 with wire type Fixed32 fits in one byte and is followed by
				// exactly four bytes of float, so a nonzero z always adds 5.
				size += 1 + 4;
			}
			return size;
		}

		/// <summary>
		/// name and z are copied unconditionally, so a null name or a zero z in other overwrites
		/// the values here. tiles are appended.
		/// </summary>
		public void MergeFrom(MapViewLayer other) {
			if (other == null) return;
			name = other.name;
			tiles.AddRange(other.tiles);
			z = other.z;
		}

		public void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				var field = Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
				switch (field) {
					case 1: 
						name = input.ReadString();
						break;
					case 2: 
						protobuf.FieldCodec.ReadInto(input, tilesMeta, v => tiles.Add(v));
						break;
					case 3: 
						z = input.ReadFloat();
						break;
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		public static protobuf.FieldMeta<MapViewTile> tilesMeta = new protobuf.FieldMeta<MapViewTile>(
			false, 2, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<MapViewTile>(() => new MapViewTile()));
	}

}
