/*
 * Config for a tile kind with no fields beyond the five shared tile fields, which produces a fresh
 * InvisibleTileTO when a battle asks for a tile. Its write and size methods contribute nothing, so
 * it adds no bytes of its own to the wire, while ReadFrom still fills the shared fields from
 * input. Copying, merging, equality and hashing all walk the same five fields, and ReadFrom skips
 * every other field number, including 101 and 102, which the essence well template uses.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.tiles {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString()}")]
  public class InvisibleTileTemplate : TileTemplate, pb::IMessage<InvisibleTileTemplate> {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public InvisibleTileTemplate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public InvisibleTileTemplate(InvisibleTileTemplate other) : this() {
      // Copies the five shared fields; sharing the string references is enough because strings are
      // immutable.
      id = other.id;
      activationTick = other.activationTick;
      tickIntervalInTicks = other.tickIntervalInTicks;
      tileViewPrefab = other.tileViewPrefab;
      activateVFX = other.activateVFX;
    }

    /// <summary>
    /// The progress argument is not used, and nothing from the template is copied onto the tile.
    /// </summary>
    public override snake.model.tiles.TileTO CreateTileTO(snake.model.BattleOngoingTO progress) {
      return new snake.model.tiles.InvisibleTileTO();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public InvisibleTileTemplate Clone() {
      return new InvisibleTileTemplate(this);
    }

    public override object CloneMessage() {
      return new InvisibleTileTemplate(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public override bool Equals(object other) {
      // An object of another template type, such as EssenceWellTileTemplate, becomes null here and
      // compares unequal even when its shared fields match.
      return Equals(other as InvisibleTileTemplate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public bool Equals(InvisibleTileTemplate other) {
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
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public override int GetHashCode() {
      // XOR over non-default fields only, so a template with every field at its default hashes to
      // 1.
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (tickIntervalInTicks != 0) hash ^= tickIntervalInTicks.GetHashCode();
      if (tileViewPrefab != null && tileViewPrefab.Length != 0) hash ^= tileViewPrefab.GetHashCode();
      if (activateVFX != null && activateVFX.Length != 0) hash ^= activateVFX.GetHashCode();
      return hash;
    }

    /// <summary>
    /// There is nothing to write because this type has no fields of its own; this has to stay in
    /// step with CalculateSubMessageSize returning 0.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    /// <summary>
    /// Zero matches the empty WriteSubMessageTo.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public void MergeFrom(InvisibleTileTemplate other) {
      // A null source changes nothing.
      if (other == null) {
        return;
      }
      // All shared fields are overwritten, defaults included.
      id = other.id;
      activationTick = other.activationTick;
      tickIntervalInTicks = other.tickIntervalInTicks;
      tileViewPrefab = other.tileViewPrefab;
      activateVFX = other.activateVFX;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of input; a field met twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Any field number other than the five below is skipped and dropped, so data written
            // for another template type reads without error but loses its extra fields.
            input.SkipLastField();
            break;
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
        }
      }
    }

  }

}

#endregion Designer generated code
