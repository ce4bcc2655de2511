/*
 * Implements an inert item that preserves data for an item type this code does not model. When
 * read, it keeps the type number from field 999999 and the raw payload bytes from field 999998.
 * When written, its sub-message is exactly those stored bytes, emitted raw with no tag of their
 * own. Activation, the item action and collision all do nothing. Copying, merging, equality and
 * hashing cover the base fields plus the two preserved values.
 */
using pb = global::Google.Protobuf;

namespace snake.model.items {
  public class _UnknownItemTO : ItemTO, pb::IMessage<_UnknownItemTO> {
    /// <summary>
    /// Filled from field 999999 on read. It takes part in equality and hashing but is not written
    /// by WriteSubMessageTo.
    /// </summary>
    public int _inheritanceType;
    /// <summary>
    /// Raw payload kept from field 999998, re-emitted unchanged by WriteSubMessageTo.
    /// </summary>
    public byte[] _inheritanceBytes;
    public _UnknownItemTO() {
    }
    /// <summary>
    /// Position is cloned, but the byte array is assigned by reference, so the copy and the source
    /// share one array.
    /// </summary>
    public _UnknownItemTO(_UnknownItemTO other) : this() {
      id = other.id;
      templateId = other.templateId;
      if (other.position != null) {
        position = global::protobuf.Cloner.Clone<global::snake.gameconfig.LongPosition>(other.position);
      } else {
        position = null;
      }
      isInvisible = other.isInvisible;
      ngItemId = other.ngItemId;
      spawnPointName = other.spawnPointName;
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }
    /// <summary>
    /// An item of unknown type has no behaviour: all three hooks are empty.
    /// </summary>
    protected override void ActivateItem(BattleProcessContext context) {
    }
    protected override void ApplyItemAction(BattleProcessContext context) {
    }
    public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake) {
    }
    public _UnknownItemTO Clone() {
      return new _UnknownItemTO(this);
    }
    public override object CloneMessage() {
      return new _UnknownItemTO(this);
    }
    public override bool Equals(object other) {
      return Equals(other as _UnknownItemTO);
    }
    /// <summary>
    /// Compares the base fields, then the type number, then the byte arrays through Comparator;
    /// null gives false and the same instance gives true.
    /// </summary>
    public bool Equals(_UnknownItemTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (id != other.id) return false;
      if (!global::protobuf.Comparator.Equals(templateId, other.templateId)) return false;
      if (!global::protobuf.Comparator.Equals(position, other.position)) return false;
      if (isInvisible != other.isInvisible) return false;
      if (!global::protobuf.Comparator.Equals(ngItemId, other.ngItemId)) return false;
      if (!global::protobuf.Comparator.Equals(spawnPointName, other.spawnPointName)) return false;
      if (_inheritanceType != other._inheritanceType) return false;
      if (!global::protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }
    /// <summary>
    /// A non-null byte array adds its own GetHashCode to the XOR, and the type number is skipped
    /// when 0.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0) hash ^= id.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (position != null) hash ^= position.GetHashCode();
      if (isInvisible != false) hash ^= isInvisible.GetHashCode();
      if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
      if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
      if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
      if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
      return hash;
    }
    /// <summary>
    /// The stored bytes are written as-is, without a tag or length prefix; with no bytes, nothing
    /// is written.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (_inheritanceBytes != null) {
        output.WriteRawBytes(_inheritanceBytes);
      }
    }
    /// <summary>
    /// The size is exactly the stored byte count, with no tag overhead, to match WriteSubMessageTo.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (_inheritanceBytes != null) {
        size += _inheritanceBytes.Length;
      }
      return size;
    }
    /// <summary>
    /// Null is ignored. The byte array is taken by reference, replacing any array this item held.
    /// </summary>
    public void MergeFrom(_UnknownItemTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      templateId = other.templateId;
      if (other.position != null) {
        if (position == null) {
          position = new global::snake.gameconfig.LongPosition();
        }
        position.MergeFrom(other.position);
      }
      isInvisible = other.isInvisible;
      ngItemId = other.ngItemId;
      spawnPointName = other.spawnPointName;
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }
    /// <summary>
    /// Besides the base fields, reads the two preservation fields; any other field number is
    /// skipped.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            id = input.ReadInt32();
            break;
          case 3:
            templateId = input.ReadString();
            break;
          case 4:
            if (position == null) {
              position = new global::snake.gameconfig.LongPosition();
            }
            input.ReadMessage(position);
            break;
          case 6:
            isInvisible = input.ReadBool();
            break;
          case 7:
            ngItemId = input.ReadString();
            break;
          case 8:
            spawnPointName = input.ReadString();
            break;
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
