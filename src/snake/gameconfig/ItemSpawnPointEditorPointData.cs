/*
 * Holds the item list for one kind of editor point and encodes it as the sub-message part of
 * EditorPointData, supplying that base type's overrides for cloning, sub-message writing, sizing
 * and reading. The list travels as repeated protobuf field 100. The static itemsToSpawnMeta is
 * shared by writing, sizing and reading, so the field's number and codec are set in one place.
 */
namespace snake.gameconfig {

	public class ItemSpawnPointEditorPointData : EditorPointData, Google.Protobuf.IMessage<ItemSpawnPointEditorPointData>, Google.Protobuf.IMessage, System.IEquatable<ItemSpawnPointEditorPointData>, Google.Protobuf.IDeepCloneable<ItemSpawnPointEditorPointData> {

		public System.Collections.Generic.List<WeightedItem> itemsToSpawn = new System.Collections.Generic.List<WeightedItem>();

		public ItemSpawnPointEditorPointData() {
		}

		/// <summary>
		/// Gives the copy its list from protobuf.Cloner.Clone rather than sharing the reference to
		/// other's list.
		/// </summary>
		public ItemSpawnPointEditorPointData(ItemSpawnPointEditorPointData other) : this() {
			itemsToSpawn = protobuf.Cloner.Clone(other.itemsToSpawn);
		}

		public ItemSpawnPointEditorPointData Clone() {
			return new ItemSpawnPointEditorPointData(this);
		}

		public override object CloneMessage() { 
			return new ItemSpawnPointEditorPointData(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ItemSpawnPointEditorPointData);
		}

		public bool Equals(ItemSpawnPointEditorPointData other) {
			if (System.Object.ReferenceEquals(other, null)) {
				return false;
			}

			if (System.Object.ReferenceEquals(other, this)) {
				return true;
			}

			if (!protobuf.Comparator.Equals(itemsToSpawn, other.itemsToSpawn)) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Hashes the list contents, so two instances that are Equals give the same hash code.
			hash ^= protobuf.Comparator.GetHashCode(itemsToSpawn);
			return hash;
		}

		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
			protobuf.FieldCodec.WriteTo(output, itemsToSpawnMeta, itemsToSpawn);
		}
	
		public override int CalculateSubMessageSize() {
			int size = 0;
			size += protobuf.FieldCodec.CalculateSize(itemsToSpawnMeta, itemsToSpawn);
			return size;
		}

		/// <summary>
		/// Appends and never replaces: merging a point with 2 items into one with 3 leaves 5. A
		/// null other changes nothing.
		/// </summary>
		public void MergeFrom(ItemSpawnPointEditorPointData other) {
			if (other == null) return;
			itemsToSpawn.AddRange(other.itemsToSpawn);
		}

		/// <summary>
		/// Reads tags until ReadTag returns 0 at the end of input. Each field-100 record is
		/// appended, so reading into a non-empty instance adds to its existing items. Any other
		/// field number is skipped, not rejected.
		/// </summary>
		public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				var field = Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
				switch (field) {
					case 100: 
						protobuf.FieldCodec.ReadInto(input, itemsToSpawnMeta, v => itemsToSpawn.Add(v));
						break;
					default:
						input.SkipLastField();
						break;
				}
			}
		}

		/// <summary>
		/// Marks field 100 as length-delimited and builds each decoded element as a fresh
		/// WeightedItem.
		/// </summary>
		public static protobuf.FieldMeta<WeightedItem> itemsToSpawnMeta = new protobuf.FieldMeta<WeightedItem>(
			false, 100, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<WeightedItem>(() => new WeightedItem()));
	}

	/// <summary>
	/// Produces an empty instance through the InstanceCreator interface, for callers that must
	/// build one without naming the type.
	/// </summary>
	public class ItemSpawnPointEditorPointDataCreator : protobuf.InstanceCreator {
	
		public object NewInstance() {
			return new ItemSpawnPointEditorPointData();
		}

	}

}
