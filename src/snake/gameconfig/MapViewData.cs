/*
 * Bundles a map's view layers with the names of the spritesheets they draw from, and encodes both
 * as repeated protobuf fields: layers as field 1 and spritesheet strings as field 2. The static
 * FieldMeta entries at the end drive writing, sizing and reading, so each list's field number and
 * codec live in one place. Reading and merging only ever add to the two lists.
 */
namespace snake.gameconfig {

	public class MapViewData : Google.Protobuf.IMessage<MapViewData>, Google.Protobuf.IMessage, System.IEquatable<MapViewData>, Google.Protobuf.IDeepCloneable<MapViewData> {

		public System.Collections.Generic.List<MapViewLayer> layers = new System.Collections.Generic.List<MapViewLayer>();
		public System.Collections.Generic.List<string> spritesheets = new System.Collections.Generic.List<string>();

		public MapViewData() {
		}

		public MapViewData(MapViewData other) : this() {
			layers = protobuf.Cloner.Clone(other.layers);
			// spritesheets holds strings, which cannot be changed in place, so it goes through
			// CloneImmutables. layers holds MapViewLayer objects with public mutable fields, so it
			// goes through Clone.
			spritesheets = protobuf.Cloner.CloneImmutables(other.spritesheets);
		}

		public MapViewData Clone() {
			return new MapViewData(this);
		}

		public object CloneMessage() { 
			return new MapViewData(this);
		}

		public override bool Equals(object other) {
			return Equals(other as MapViewData);
		}

		public bool Equals(MapViewData other) {
			if (System.Object.ReferenceEquals(other, null)) {
				return false;
			}

			if (System.Object.ReferenceEquals(other, this)) {
				return true;
			}

			if (!protobuf.Comparator.Equals(layers, other.layers)) return false;
			if (!protobuf.Comparator.Equals(spritesheets, other.spritesheets)) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Both hashes use the list contents, so equal objects hash alike.
			hash ^= protobuf.Comparator.GetHashCode(layers);
			hash ^= protobuf.Comparator.GetHashCode(spritesheets);
			return hash;
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output) {
			// Layers are written before spritesheets, but ReadFrom accepts the two fields in any
			// order, even interleaved.
			protobuf.FieldCodec.WriteTo(output, layersMeta, layers);
			protobuf.FieldCodec.WriteTo(output, spritesheetsMeta, spritesheets);
		}
	
		public int CalculateSize() {
			int size = 0;
			size += protobuf.FieldCodec.CalculateSize(layersMeta, layers);
			size += protobuf.FieldCodec.CalculateSize(spritesheetsMeta, spritesheets);
			return size;
		}

		/// <summary>
		/// Both lists are appended to: merging one layer and one sheet into a message with two of
		/// each gives three of each. Duplicate sheet names are kept, not collapsed.
		/// </summary>
		public void MergeFrom(MapViewData other) {
			if (other == null) return;
			layers.AddRange(other.layers);
			spritesheets.AddRange(other.spritesheets);
		}

		public void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			// Every field-1 or field-2 record adds one element, so reading into an instance that
			// already has entries extends them. Unknown fields are skipped.
			while ((tag = input.ReadTag()) != 0) {
				var field = Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
				switch (field) {
					case 1: 
						protobuf.FieldCodec.ReadInto(input, layersMeta, v => layers.Add(v));
						break;
					case 2: 
						protobuf.FieldCodec.ReadInto(input, spritesheetsMeta, v => spritesheets.Add(v));
						break;
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		public static protobuf.FieldMeta<MapViewLayer> layersMeta = new protobuf.FieldMeta<MapViewLayer>(
			false, 1, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<MapViewLayer>(() => new MapViewLayer()));
		/// <summary>
		/// Strings are length-delimited too, but use StringMessageCodec instead of a message codec.
		/// </summary>
		public static protobuf.FieldMeta<string> spritesheetsMeta = new protobuf.FieldMeta<string>(
			false, 2, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
	}

}
