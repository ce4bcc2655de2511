/*
 * Holds the config for a tile kind that adds a drop radius and an item template id to the five
 * shared tile fields, and produces a fresh EssenceWellTileTO when a battle asks for a tile.
 * ReadFrom fills all seven fields from protobuf wire data, but WriteSubMessageTo and
 * CalculateSubMessageSize cover only fields 101 and 102, and those two methods must stay in step.
 * Copying, merging, equality and hashing each walk the same seven fields, so a new field has to be
 * added to every one of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.tiles {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString()}")]
  public class EssenceWellTileTemplate : TileTemplate, pb::IMessage<EssenceWellTileTemplate> {

    /// <summary>
    /// Written as field 101 only when non-zero, so zero is both the default and what a reader gets
    /// when the field is absent.
    /// </summary>
    public int essenceDropRadius;

    /// <summary>
    /// Written as field 102 whenever it is non-null, unlike the radius, so an empty string still
    /// goes on the wire.
    /// </summary>
    public string itemTemplateId;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public EssenceWellTileTemplate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public EssenceWellTileTemplate(EssenceWellTileTemplate other) : this() {
      // Copies field by field; strings are immutable, so sharing the references is enough for an
      // independent copy.
      id = other.id;
      activationTick = other.activationTick;
      tickIntervalInTicks = other.tickIntervalInTicks;
      tileViewPrefab = other.tileViewPrefab;
      activateVFX = other.activateVFX;
      essenceDropRadius = other.essenceDropRadius;
      itemTemplateId = other.itemTemplateId;
    }

    /// <summary>
    /// Ignores progress, and none of this template's fields are passed into the new tile object.
    /// </summary>
    public override snake.model.tiles.TileTO CreateTileTO(snake.model.BattleOngoingTO progress) {
      return new snake.model.tiles.EssenceWellTileTO();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public EssenceWellTileTemplate Clone() {
      return new EssenceWellTileTemplate(this);
    }

    public override object CloneMessage() {
      return new EssenceWellTileTemplate(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public override bool Equals(object other) {
      // An object of a sibling template type, such as InvisibleTileTemplate, becomes null through
      // as and so compares unequal, even when the shared fields match.
      return Equals(other as EssenceWellTileTemplate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public bool Equals(EssenceWellTileTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (activationTick != other.activationTick) return false;
      if (tickIntervalInTicks != other.tickIntervalInTicks) return false;
      if (!protobuf.Comparator.Equals(tileViewPrefab, other.tileViewPrefab)) return false;
      if (!protobuf.Comparator.Equals(activateVFX, other.activateVFX)) return false;
      if (essenceDropRadius != other.essenceDropRadius) return false;
      if (!protobuf.Comparator.Equals(itemTemplateId, other.itemTemplateId)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing only non-default fields means a template with every field at its
      // default hashes to 1, and null and empty strings add nothing.
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (tickIntervalInTicks != 0) hash ^= tickIntervalInTicks.GetHashCode();
      if (tileViewPrefab != null && tileViewPrefab.Length != 0) hash ^= tileViewPrefab.GetHashCode();
      if (activateVFX != null && activateVFX.Length != 0) hash ^= activateVFX.GetHashCode();
      if (essenceDropRadius != 0) hash ^= essenceDropRadius.GetHashCode();
      if (itemTemplateId != null && itemTemplateId.Length != 0) hash ^= itemTemplateId.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (essenceDropRadius != 0) {
        // The tag for field 101 with varint type is 101*8+0 = 808, which needs two varint bytes;
        // that is the 2 counted in CalculateSubMessageSize.
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(essenceDropRadius);
      }
      if (itemTemplateId != null) {
        output.WriteTag(102, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(itemTemplateId);
      }
    }

    /// <summary>
    /// Must return exactly the byte count WriteSubMessageTo produces, under the same conditions;
    /// for radius 3 and item id "ab" that is (2+1) + (2+1+2) = 8.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (essenceDropRadius != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(essenceDropRadius);
      }
      if (itemTemplateId != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(itemTemplateId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public void MergeFrom(EssenceWellTileTemplate other) {
      // A null source leaves this template unchanged.
      if (other == null) {
        return;
      }
      // Every field is overwritten, even with zero or null, so this acts as a full copy rather
      // than a merge of only the set fields.
      id = other.id;
      activationTick = other.activationTick;
      tickIntervalInTicks = other.tickIntervalInTicks;
      tileViewPrefab = other.tileViewPrefab;
      activateVFX = other.activateVFX;
      essenceDropRadius = other.essenceDropRadius;
      itemTemplateId = other.itemTemplateId;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears twice
      // keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
      // Only the field number is switched on, so the wire type carried in the tag is not checked
      // here.
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Unknown field numbers are skipped and not stored, so they are gone on any later
            // write.
            input.SkipLastField();
            break;
          // Field numbers 1 to 8 are the shared tile fields; this class reads them even though its
          // own write method leaves them out.
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            activationTick = input.ReadInt32();
            break;
          }
          case 3: {
            tickIntervalInTicks = input.ReadInt32();
            break;
          }
          case 7: {
            tileViewPrefab = input.ReadString();
            break;
          }
          case 8: {
            activateVFX = input.ReadString();
            break;
          }
          case 101: {
            essenceDropRadius = input.ReadInt32();
            break;
          }
          case 102: {
            itemTemplateId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
