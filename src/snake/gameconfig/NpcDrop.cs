/*
 * Associates an NPC hero template id, string field 1, with a repeated list of WeightedItem drop
 * entries, field 2, in a protobuf message. The id is hand-encoded whenever non-null, and the list
 * goes through the static descriptor and FieldCodec. WriteTo and CalculateSize process them in the
 * same order, so the size matches the written bytes.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages  // Message: NpcDrop
  /// <summary>
  /// Items that drop when killing an npc.
  /// </summary>
  public class NpcDrop : pb::IMessage<NpcDrop> {


    public string npcHeroTemplateId;


    /// <summary>
    /// Static and shared; its codec constructs a new WeightedItem for each decoded element.
    /// </summary>
    public static protobuf.FieldMeta<WeightedItem> itemDropsMeta = new protobuf.FieldMeta<WeightedItem>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<WeightedItem>(()=>new WeightedItem()));
    /// <summary>
    /// Initialized to an empty list so MergeFrom and ReadFrom can append without a null check.
    /// </summary>
    public scg::List<WeightedItem> itemDrops = new scg::List<WeightedItem>();

    public NpcDrop () {}

    public NpcDrop (NpcDrop other) : this () {
      npcHeroTemplateId = other.npcHeroTemplateId;
      itemDrops = protobuf.Cloner.Clone(other.itemDrops);
    }

    public NpcDrop Clone() {
      return new NpcDrop(this);
    }

		public object CloneMessage()
		{
			return new NpcDrop (this);
		}


    public override bool Equals(object other) { return Equals(other as NpcDrop); }

    public bool Equals(NpcDrop other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(npcHeroTemplateId, other.npcHeroTemplateId)) return false;
      if (!protobuf.Comparator.Equals(itemDrops, other.itemDrops)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (npcHeroTemplateId != null && npcHeroTemplateId.Length != 0) hash ^= npcHeroTemplateId.GetHashCode();
      hash ^= itemDrops.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (npcHeroTemplateId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(npcHeroTemplateId);
      }
      protobuf.FieldCodec.WriteTo(output, itemDropsMeta, itemDrops);
    }

    public int CalculateSize() {
      int size = 0;
      if (npcHeroTemplateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(npcHeroTemplateId);
      }
      size += protobuf.FieldCodec.CalculateSize(itemDropsMeta, itemDrops);
      return size;
    }

    public void MergeFrom(NpcDrop other) {
      if (other == null) {
        return;
      }
      npcHeroTemplateId = other.npcHeroTemplateId;
      // The id is overwritten, even by null, while the drops are appended, so both instances then
      // reference the same WeightedItem objects.
      itemDrops.AddRange(other.itemDrops);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Decoding ends when ReadTag returns 0; field-2 occurrences add to whatever the list already
      // holds, and a repeated id keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            npcHeroTemplateId = input.ReadString();
            break;
          }
          case 2: {
            protobuf.FieldCodec.ReadInto(input, itemDropsMeta, v=>itemDrops.Add(v));
            break;
          }
        }
      }
    }
  }
  #endregion
}
