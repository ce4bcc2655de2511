/*
 * The class is a protobuf message whose state is the inherited item fields: id, templateId,
 * position, isInvisible, ngItemId and spawnPointName. The copy constructor, Clone, CloneMessage
 * and MergeFrom copy those fields, and Equals and GetHashCode compare them. ReadFrom fills them
 * from a stream by field number, while WriteSubMessageTo and CalculateSubMessageSize add nothing
 * and the battle hooks have empty bodies.
 */
using pb = global::Google.Protobuf;

namespace snake.model.items {
  /// <summary>
  /// Minion pickup, created from a MinionItem template. It has no fields of its own to serialize,
  /// and a pickup changes nothing in the battle.
  /// </summary>
  public class MinionItemTO : ItemTO, pb::IMessage<MinionItemTO> {
    public MinionItemTO() {
    }
    /// <summary>
    /// Only position is cloned through Cloner, so the copy gets its own LongPosition and a null
    /// position stays null. The strings and value fields are assigned directly.
    /// </summary>
    public MinionItemTO(MinionItemTO other) : this() {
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
    }
    protected override void ActivateItem(BattleProcessContext context) {
    }
    protected override void ApplyItemAction(BattleProcessContext context) {
    }
    public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake) {
    }
    public MinionItemTO Clone() {
      return new MinionItemTO(this);
    }
    public override object CloneMessage() {
      return new MinionItemTO(this);
    }
    public override bool Equals(object other) {
      return Equals(other as MinionItemTO);
    }
    public bool Equals(MinionItemTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      // id and isInvisible are compared with plain operators, while the strings and the position
      // go through Comparator.Equals.
      if (id != other.id) return false;
      if (!global::protobuf.Comparator.Equals(templateId, other.templateId)) return false;
      if (!global::protobuf.Comparator.Equals(position, other.position)) return false;
      if (isInvisible != other.isInvisible) return false;
      if (!global::protobuf.Comparator.Equals(ngItemId, other.ngItemId)) return false;
      if (!global::protobuf.Comparator.Equals(spawnPointName, other.spawnPointName)) return false;
      return true;
    }
    public override int GetHashCode() {
      // Each field that is not at its default (0, null or empty string, false, null position) is
      // XORed into a start value of 1. A message with every field at its default therefore hashes
      // to 1.
      int hash = 1;
      if (id != 0) hash ^= id.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (position != null) hash ^= position.GetHashCode();
      if (isInvisible != false) hash ^= isInvisible.GetHashCode();
      if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
      if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
      return hash;
    }
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }
    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }
    /// <summary>
    /// Scalars and strings are overwritten even when other holds defaults. The position is merged
    /// into the existing LongPosition rather than replaced, and a null other.position leaves this
    /// one unchanged.
    /// </summary>
    public void MergeFrom(MinionItemTO other) {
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
    }
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag gives 0 at the end of input, which ends the loop. Field numbers 1, 3, 4, 6, 7 and
      // 8 are read, and every other number, such as 2 or 5, is skipped.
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
            // ReadMessage merges into the existing position, so a second field 4 in the stream
            // adds to the first instead of replacing it.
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
        }
      }
    }
  }
}
