/*
 * Keeps a tile template as a protobuf message without decoding its type-specific part. ReadFrom
 * fills the shared tile fields and stores two extra fields in _inheritanceType and
 * _inheritanceBytes, and writing emits those bytes back unchanged. Copying, merging, equality and
 * hashing cover the shared fields and both kept values, and CreateTileTO returns an
 * _UnknownTileTO.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
namespace snake.gameconfig.tiles {

  /// <summary>
  /// Holds the shared tile fields plus the inheritance type number and raw bytes it was read
  /// with.
  /// </summary>
  public class _UnknownTileTemplate : global::snake.gameconfig.tiles.TileTemplate, pb::IMessage<_UnknownTileTemplate> {

    /// <summary>
    /// Filled from field 999999. WriteSubMessageTo does not write it back.
    /// </summary>
    public int _inheritanceType;

    /// <summary>
    /// Filled from field 999998 and written back verbatim. When it is null, nothing is written and
    /// the sub-message size is 0.
    /// </summary>
    public byte[] _inheritanceBytes;

    public _UnknownTileTemplate() {
    }

    /// <summary>
    /// The byte array is assigned by reference, so the copy and the original share one array, and a
    /// change to its contents shows in both.
    /// </summary>
    public _UnknownTileTemplate(_UnknownTileTemplate other) : this() {
      id = other.id;
      activationTick = other.activationTick;
      tickIntervalInTicks = other.tickIntervalInTicks;
      tileViewPrefab = other.tileViewPrefab;
      activateVFX = other.activateVFX;
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }

    /// <summary>
    /// Ignores progress and returns a new _UnknownTileTO.
    /// </summary>
    public override global::snake.model.tiles.TileTO CreateTileTO(global::snake.model.BattleOngoingTO progress) {
      return new global::snake.model.tiles._UnknownTileTO();
    }

    public _UnknownTileTemplate Clone() {
      return new _UnknownTileTemplate(this);
    }

    public override object CloneMessage() {
      return Clone();
    }

    public override bool Equals(object other) {
      return Equals(other as _UnknownTileTemplate);
    }

    public bool Equals(_UnknownTileTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals<string>(id, other.id)) return false;
      if (activationTick != other.activationTick) return false;
      if (tickIntervalInTicks != other.tickIntervalInTicks) return false;
      if (!protobuf.Comparator.Equals<string>(tileViewPrefab, other.tileViewPrefab)) return false;
      if (!protobuf.Comparator.Equals<string>(activateVFX, other.activateVFX)) return false;
      if (_inheritanceType != other._inheritanceType) return false;
      if (!protobuf.Comparator.Equals<byte>(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }

    /// <summary>
    /// XORs in each non-default field, starting from 1. The byte array is hashed by content through
    /// BytesHashCode; an empty array hashes to 0 and so changes nothing.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (tickIntervalInTicks != 0) hash ^= tickIntervalInTicks.GetHashCode();
      if (tileViewPrefab != null && tileViewPrefab.Length != 0) hash ^= tileViewPrefab.GetHashCode();
      if (activateVFX != null && activateVFX.Length != 0) hash ^= activateVFX.GetHashCode();
      if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
      if (_inheritanceBytes != null) hash ^= BytesHashCode(_inheritanceBytes);
      return hash;
    }

    /// <summary>
    /// Computes a polynomial hash over the bytes with multiplier 31, and unchecked lets overflow
    /// wrap. For {1, 2}: 0 * 31 + 1 = 1, then 1 * 31 + 2 = 33.
    /// </summary>
    private static int BytesHashCode(byte[] bytes) {
      int h = 0;
      foreach (byte b in bytes) {
        h = unchecked(h * 31 + b);
      }
      return h;
    }

    /// <summary>
    /// Only the kept bytes are written here, as they were read.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (_inheritanceBytes != null) {
        // WriteRawBytes adds no tag or length prefix, so the array must already hold encoded
        // fields.
        output.WriteRawBytes(_inheritanceBytes);
      }
    }

    /// <summary>
    /// The kept bytes' length, as WriteSubMessageTo writes them.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (_inheritanceBytes != null) {
        // No tag or length overhead is counted: a 5-byte array adds exactly 5.
        size += _inheritanceBytes.Length;
      }
      return size;
    }

    /// <summary>
    /// A null argument changes nothing. Otherwise all fields are replaced, and the byte array is
    /// shared by reference with other.
    /// </summary>
    public void MergeFrom(_UnknownTileTemplate other) {
      if (other == null) {
        return;
      }
      id = other.id;
      activationTick = other.activationTick;
      tickIntervalInTicks = other.tickIntervalInTicks;
      tileViewPrefab = other.tileViewPrefab;
      activateVFX = other.activateVFX;
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }

    /// <summary>
    /// Reads until ReadTag returns 0. Unknown numbers are skipped, a repeated number keeps its last
    /// value, and absent fields keep their current values.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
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

#endregion Designer generated code
