/*
 * Holds the shared item template fields for minion pickups and produces a MinionItemTO through
 * CreateItemTO. ReadFrom parses the six shared fields by their field numbers, while
 * WriteSubMessageTo and CalculateSubMessageSize add no bytes of their own. The copy constructor,
 * MergeFrom, Equals and GetHashCode each handle the same six fields.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig.items {

  /// <summary>
  /// Minion pickup template. It has no fields of its own, so only the shared item template fields
  /// take part in copy, equality, hashing and serialization.
  /// </summary>
  public class MinionItem : snake.gameconfig.items.ItemTemplate
      , pb::IMessage<MinionItem>
      , pb::IDeepCloneable<MinionItem> {

    public MinionItem() {
    }

    /// <summary>
    /// Copies the six inherited fields one by one. Any field added to the base template must also
    /// be added here and in MergeFrom, Equals, GetHashCode and ReadFrom, or clones and parsed
    /// copies will lose it.
    /// </summary>
    public MinionItem(MinionItem other) : this() {
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
    }

    /// <summary>
    /// The context is not read and no property is set on the new object, so every call returns an
    /// identical empty transfer object.
    /// </summary>
    protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
      snake.model.items.MinionItemTO itemTO = new snake.model.items.MinionItemTO
      {
      };
      return itemTO;
    }

    public MinionItem Clone() {
      return new MinionItem(this);
    }

    public override object CloneMessage() {
      return new MinionItem(this);
    }

    public override bool Equals(object other) {
      return Equals(other as MinionItem);
    }

    public bool Equals(MinionItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (activationTick != other.activationTick) return false;
      if (collisionRadius != other.collisionRadius) return false;
      if (!protobuf.Comparator.Equals(itemViewPrefab, other.itemViewPrefab)) return false;
      if (disappearAfterTicks != other.disappearAfterTicks) return false;
      if (!protobuf.Comparator.Equals(eatItemVFX, other.eatItemVFX)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Each non-default field is XORed in; a template with only id set hashes to 1 ^
      // id.GetHashCode().
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
      if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
      if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
      if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
      return hash;
    }

    /// <summary>
    /// A minion item adds no sub-message bytes, and CalculateSubMessageSize matches this with 0.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(MinionItem other) {
      if (other == null) {
        return;
      }
      // Every field is overwritten from other, nulls and zeros included.
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Field numbers 2, 4 and 6 have no case here and are skipped like any unknown field.
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 3: {
            activationTick = input.ReadInt32();
            break;
          }
          case 5: {
            collisionRadius = input.ReadInt32();
            break;
          }
          case 7: {
            itemViewPrefab = input.ReadString();
            break;
          }
          case 8: {
            disappearAfterTicks = input.ReadInt32();
            break;
          }
          case 9: {
            eatItemVFX = input.ReadString();
            break;
          }
        }
      }
    }
  }

}
