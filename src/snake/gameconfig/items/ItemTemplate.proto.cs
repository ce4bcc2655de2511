/*
 * Defines item config messages that extend ItemTemplate, one class per item kind: an unknown-kind
 * holder, a bomb, coin loot, a freeze item and a healing item. Each class reads the shared fields
 * (numbers 1, 3, 5, 7, 8 and 9) and its own fields (101 and up) in a single ReadFrom loop.
 * WriteSubMessageTo and CalculateSubMessageSize cover only the class's own fields, so those two
 * must be kept in step with each other. CreateItemTO turns a template into a model item object.
 * The copy constructors, MergeFrom, Equals and GetHashCode all handle the shared fields first and
 * then the class's own.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
namespace snake.gameconfig.items {

  /// <summary>
  /// Keeps the shared item fields plus two values read from field numbers 999999 and 999998: an int
  /// in _inheritanceType and raw bytes in _inheritanceBytes. The bytes are written back out without
  /// being parsed.
  /// </summary>
  public class _UnknownItemTemplate : snake.gameconfig.items.ItemTemplate
      , pb::IMessage<_UnknownItemTemplate>
      , pb::IDeepCloneable<_UnknownItemTemplate> {

    public int _inheritanceType;

    /// <summary>
    /// WriteSubMessageTo emits these bytes as they stand, so they must already be protobuf-encoded
    /// fields, tags included, for the output to parse.
    /// </summary>
    public byte[] _inheritanceBytes;

    public _UnknownItemTemplate() {
    }

    public _UnknownItemTemplate(_UnknownItemTemplate other) : this() {
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      _inheritanceType = other._inheritanceType;
      // The byte array is assigned by reference, so the clone and the original share one array,
      // and a change to its contents shows in both.
      _inheritanceBytes = other._inheritanceBytes;
    }

    /// <summary>
    /// Returns an empty _UnknownItemTO. No template field is copied into it, and context is not
    /// read.
    /// </summary>
    protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
      snake.model.items._UnknownItemTO itemTO = new snake.model.items._UnknownItemTO
      {
      };
      return itemTO;
    }

    public _UnknownItemTemplate Clone() {
      return new _UnknownItemTemplate(this);
    }

    public override object CloneMessage() {
      return new _UnknownItemTemplate(this);
    }

    /// <summary>
    /// Anything that is not an _UnknownItemTemplate casts to null and so compares unequal, even
    /// another ItemTemplate subclass with the same shared fields.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as _UnknownItemTemplate);
    }

    public bool Equals(_UnknownItemTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the shared fields first, then this class's own, and returns false at the first
      // mismatch.
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (activationTick != other.activationTick) return false;
      if (collisionRadius != other.collisionRadius) return false;
      if (!protobuf.Comparator.Equals(itemViewPrefab, other.itemViewPrefab)) return false;
      if (disappearAfterTicks != other.disappearAfterTicks) return false;
      if (!protobuf.Comparator.Equals(eatItemVFX, other.eatItemVFX)) return false;
      if (_inheritanceType != other._inheritanceType) return false;
      if (!protobuf.Comparator.Equals<byte>(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each non-default field. Ints hash to their own value, so
    /// activationTick 3 and collisionRadius 3 cancel and leave the hash unchanged.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
      if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
      if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
      if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
      if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
      // Arrays do not override GetHashCode, so this term depends on the array instance, not its
      // contents.
      if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Emits the stored bytes as they stand, with no tag or length prefix added. _inheritanceType
    /// is not written here.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (_inheritanceBytes != null) {
        output.WriteRawBytes(_inheritanceBytes);
      }
    }

    /// <summary>
    /// Counts exactly the raw byte length, matching WriteSubMessageTo, which adds no tag bytes. For
    /// example, a 12-byte array gives 12 and null gives 0.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (_inheritanceBytes != null) {
        size += _inheritanceBytes.Length;
      }
      return size;
    }

    /// <summary>
    /// Copies every field, the shared ones included, so values that are zero or null in other
    /// replace this message's values. The byte array is shared, not copied.
    /// </summary>
    public void MergeFrom(_UnknownItemTemplate other) {
      if (other == null) {
        return;
      }
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of input. Any field number not listed, such as
      // 101 or 102 used by the other item classes, is skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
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
          // The int for _inheritanceType arrives under 999999 and the bytes under 999998. A later
          // occurrence of either replaces the earlier one.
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
namespace snake.gameconfig.items {

  /// <summary>
  /// Bomb item config: the shared item fields plus explodeDelayTicks, explosionLength,
  /// explosionWidth, explosionVFX, explosionVFXDurationMS, canDestroyObstacles and
  /// defaultHpDamageRatio, carried as field numbers 102 to 108.
  /// </summary>
  public class BombermanBombItemTemplate : snake.gameconfig.items.ItemTemplate
      , pb::IMessage<BombermanBombItemTemplate>
      , pb::IDeepCloneable<BombermanBombItemTemplate> {

    public int explodeDelayTicks;

    public int explosionLength;

    public int explosionWidth;

    public string explosionVFX;

    public int explosionVFXDurationMS;

    public bool canDestroyObstacles;

    public int defaultHpDamageRatio;

    public BombermanBombItemTemplate() {
    }

    /// <summary>
    /// Assigns all thirteen fields. A field added to the class must also be added here and in
    /// MergeFrom, Equals, GetHashCode, WriteSubMessageTo, CalculateSubMessageSize and ReadFrom, or
    /// that path drops it.
    /// </summary>
    public BombermanBombItemTemplate(BombermanBombItemTemplate other) : this() {
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      explodeDelayTicks = other.explodeDelayTicks;
      explosionLength = other.explosionLength;
      explosionWidth = other.explosionWidth;
      explosionVFX = other.explosionVFX;
      explosionVFXDurationMS = other.explosionVFXDurationMS;
      canDestroyObstacles = other.canDestroyObstacles;
      defaultHpDamageRatio = other.defaultHpDamageRatio;
    }

    /// <summary>
    /// Returns a fresh BombermanBombItemTO with none of the bomb settings copied into it. context
    /// is not read.
    /// </summary>
    protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
      snake.model.items.BombermanBombItemTO itemTO= new snake.model.items.BombermanBombItemTO();
      return itemTO;
    }

    public BombermanBombItemTemplate Clone() {
      return new BombermanBombItemTemplate(this);
    }

    public override object CloneMessage() {
      return new BombermanBombItemTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BombermanBombItemTemplate);
    }

    public bool Equals(BombermanBombItemTemplate other) {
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
      if (explodeDelayTicks != other.explodeDelayTicks) return false;
      if (explosionLength != other.explosionLength) return false;
      if (explosionWidth != other.explosionWidth) return false;
      if (!protobuf.Comparator.Equals(explosionVFX, other.explosionVFX)) return false;
      if (explosionVFXDurationMS != other.explosionVFXDurationMS) return false;
      if (canDestroyObstacles != other.canDestroyObstacles) return false;
      if (defaultHpDamageRatio != other.defaultHpDamageRatio) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
      if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
      if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
      if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
      if (explodeDelayTicks != 0) hash ^= explodeDelayTicks.GetHashCode();
      if (explosionLength != 0) hash ^= explosionLength.GetHashCode();
      if (explosionWidth != 0) hash ^= explosionWidth.GetHashCode();
      if (explosionVFX != null && explosionVFX.Length != 0) hash ^= explosionVFX.GetHashCode();
      if (explosionVFXDurationMS != 0) hash ^= explosionVFXDurationMS.GetHashCode();
      // A bool hashes to 1 when true, so a true canDestroyObstacles flips the lowest bit of the
      // hash, and false adds nothing.
      if (canDestroyObstacles) hash ^= canDestroyObstacles.GetHashCode();
      if (defaultHpDamageRatio != 0) hash ^= defaultHpDamageRatio.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default (0, null or false). A zero
      // delay or width is therefore absent from the output and reads back as 0 anyway.
      if (explodeDelayTicks != 0) {
        output.WriteTag(102, pb::WireFormat.WireType.Varint);
        output.WriteInt32(explodeDelayTicks);
      }
      if (explosionLength != 0) {
        output.WriteTag(103, pb::WireFormat.WireType.Varint);
        output.WriteInt32(explosionLength);
      }
      if (explosionWidth != 0) {
        output.WriteTag(104, pb::WireFormat.WireType.Varint);
        output.WriteInt32(explosionWidth);
      }
      // Null is left out, but an empty explosionVFX string is still written as tag 105 with length
      // 0.
      if (explosionVFX != null) {
        output.WriteTag(105, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(explosionVFX);
      }
      if (explosionVFXDurationMS != 0) {
        output.WriteTag(106, pb::WireFormat.WireType.Varint);
        output.WriteInt32(explosionVFXDurationMS);
      }
      if (canDestroyObstacles != false) {
        output.WriteTag(107, pb::WireFormat.WireType.Varint);
        output.WriteBool(canDestroyObstacles);
      }
      if (defaultHpDamageRatio != 0) {
        output.WriteTag(108, pb::WireFormat.WireType.Varint);
        output.WriteInt32(defaultHpDamageRatio);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (explodeDelayTicks != 0) {
        // Field numbers 16 and above take a two-byte tag. So explodeDelayTicks 30 adds 2 + 1 = 3
        // bytes, and a value of 300 adds 2 + 2 = 4.
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(explodeDelayTicks);
      }
      if (explosionLength != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(103) + pb::CodedOutputStream.ComputeInt32Size(explosionLength);
      }
      if (explosionWidth != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(104) + pb::CodedOutputStream.ComputeInt32Size(explosionWidth);
      }
      if (explosionVFX != null) {
        size += pb::CodedOutputStream.ComputeTagSize(105) + pb::CodedOutputStream.ComputeStringSize(explosionVFX);
      }
      if (explosionVFXDurationMS != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(106) + pb::CodedOutputStream.ComputeInt32Size(explosionVFXDurationMS);
      }
      // A true flag always costs 2 tag bytes plus 1 value byte, 3 in total.
      if (canDestroyObstacles != false) {
        size += pb::CodedOutputStream.ComputeTagSize(107) + pb::CodedOutputStream.ComputeBoolSize(canDestroyObstacles);
      }
      if (defaultHpDamageRatio != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(108) + pb::CodedOutputStream.ComputeInt32Size(defaultHpDamageRatio);
      }
      return size;
    }

    /// <summary>
    /// Overwrites all thirteen fields from other, even with zero, null or false. A null other
    /// leaves this message unchanged.
    /// </summary>
    public void MergeFrom(BombermanBombItemTemplate other) {
      if (other == null) {
        return;
      }
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      explodeDelayTicks = other.explodeDelayTicks;
      explosionLength = other.explosionLength;
      explosionWidth = other.explosionWidth;
      explosionVFX = other.explosionVFX;
      explosionVFXDurationMS = other.explosionVFXDurationMS;
      canDestroyObstacles = other.canDestroyObstacles;
      defaultHpDamageRatio = other.defaultHpDamageRatio;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads shared fields 1 to 9 and bomb fields 102 to 108 in one pass. Field 101 and any other
      // number go to the skip branch, so a stream from another item class yields only the shared
      // fields here.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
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
          case 102: {
            explodeDelayTicks = input.ReadInt32();
            break;
          }
          case 103: {
            explosionLength = input.ReadInt32();
            break;
          }
          case 104: {
            explosionWidth = input.ReadInt32();
            break;
          }
          case 105: {
            explosionVFX = input.ReadString();
            break;
          }
          case 106: {
            explosionVFXDurationMS = input.ReadInt32();
            break;
          }
          case 107: {
            canDestroyObstacles = input.ReadBool();
            break;
          }
          case 108: {
            defaultHpDamageRatio = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
namespace snake.gameconfig.items {

  /// <summary>
  /// Coin loot item config: the shared item fields plus amount under field number 101.
  /// </summary>
  public class CoinLootItem : snake.gameconfig.items.ItemTemplate
      , pb::IMessage<CoinLootItem>
      , pb::IDeepCloneable<CoinLootItem> {

    public int amount;

    public CoinLootItem() {
    }

    public CoinLootItem(CoinLootItem other) : this() {
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      amount = other.amount;
    }

    /// <summary>
    /// Returns an empty CoinLootItemTO. amount is not copied into it, and context is not read.
    /// </summary>
    protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
      snake.model.items.CoinLootItemTO itemTO = new snake.model.items.CoinLootItemTO
      {
      };
      return itemTO;
    }

    public CoinLootItem Clone() {
      return new CoinLootItem(this);
    }

    public override object CloneMessage() {
      return new CoinLootItem(this);
    }

    public override bool Equals(object other) {
      return Equals(other as CoinLootItem);
    }

    public bool Equals(CoinLootItem other) {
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
      if (amount != other.amount) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
      if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
      if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
      if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
      if (amount != 0) hash ^= amount.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // An amount of 0 is left out entirely, and a reader that finds no field 101 leaves amount at
      // 0, so both cases read back alike.
      if (amount != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(amount);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (amount != 0) {
        // Tag 101 needs two bytes. For example, amount 50 adds 2 + 1 = 3 bytes, amount 200 adds 2
        // + 2 = 4, and a negative amount adds 2 + 10 = 12.
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(amount);
      }
      return size;
    }

    /// <summary>
    /// Replaces every field from other, so a zero amount in other clears this message's amount.
    /// </summary>
    public void MergeFrom(CoinLootItem other) {
      if (other == null) {
        return;
      }
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      amount = other.amount;
    }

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
          // 101 is the only non-shared number this class reads; bomb fields 102 to 108 land in the
          // skip branch.
          case 101: {
            amount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
namespace snake.gameconfig.items {

  /// <summary>
  /// Freeze item config: the shared item fields plus unfreezeTick under field number 101, the same
  /// number the coin and healing items use for their own field.
  /// </summary>
  public class FreezeTemplateItem : snake.gameconfig.items.ItemTemplate
      , pb::IMessage<FreezeTemplateItem>
      , pb::IDeepCloneable<FreezeTemplateItem> {

    public int unfreezeTick;

    public FreezeTemplateItem() {
    }

    public FreezeTemplateItem(FreezeTemplateItem other) : this() {
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      unfreezeTick = other.unfreezeTick;
    }

    /// <summary>
    /// Returns an empty FreezeItemTO. unfreezeTick is not copied across, and context is not read.
    /// </summary>
    protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
      snake.model.items.FreezeItemTO itemTO = new snake.model.items.FreezeItemTO
      {
      };
      return itemTO;
    }

    public FreezeTemplateItem Clone() {
      return new FreezeTemplateItem(this);
    }

    public override object CloneMessage() {
      return new FreezeTemplateItem(this);
    }

    /// <summary>
    /// Because of the cast, a FreezeTemplateItem never equals a CoinLootItem or HealingItem, even
    /// when both hold the same values under field 101.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as FreezeTemplateItem);
    }

    public bool Equals(FreezeTemplateItem other) {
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
      if (unfreezeTick != other.unfreezeTick) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
      if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
      if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
      if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
      if (unfreezeTick != 0) hash ^= unfreezeTick.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // Uses number 101 like CoinLootItem, so bytes from one class read by the other land in the
      // other's field 101. For example, a coin amount of 25 read here becomes unfreezeTick 25.
      if (unfreezeTick != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(unfreezeTick);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      // unfreezeTick 1000 adds 2 tag bytes plus 2 varint bytes, 4 in total; 0 adds nothing.
      if (unfreezeTick != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(unfreezeTick);
      }
      return size;
    }

    /// <summary>
    /// Copies all seven fields over this message's own values without checking for defaults.
    /// </summary>
    public void MergeFrom(FreezeTemplateItem other) {
      if (other == null) {
        return;
      }
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      unfreezeTick = other.unfreezeTick;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop has the same shape as in the other item classes; only the target of case 101
      // differs.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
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
          case 101: {
            unfreezeTick = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
namespace snake.gameconfig.items {

  /// <summary>
  /// Healing item config: the shared item fields plus amountPercentage under field number 101.
  /// </summary>
  public class HealingItem : snake.gameconfig.items.ItemTemplate
      , pb::IMessage<HealingItem>
      , pb::IDeepCloneable<HealingItem> {

    public int amountPercentage;

    public HealingItem() {
    }

    public HealingItem(HealingItem other) : this() {
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      amountPercentage = other.amountPercentage;
    }

    /// <summary>
    /// Unlike the other item classes here, this copies a template field, amountPercentage, into the
    /// new HealingItemTO. context is not read.
    /// </summary>
    protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
      snake.model.items.HealingItemTO itemTO = new snake.model.items.HealingItemTO
      {
        amountPercentage = amountPercentage,
      };
      return itemTO;
    }

    public HealingItem Clone() {
      return new HealingItem(this);
    }

    public override object CloneMessage() {
      return new HealingItem(this);
    }

    public override bool Equals(object other) {
      return Equals(other as HealingItem);
    }

    public bool Equals(HealingItem other) {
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
      if (amountPercentage != other.amountPercentage) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (activationTick != 0) hash ^= activationTick.GetHashCode();
      if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
      if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
      if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
      if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
      // An amountPercentage of 0 adds nothing to the hash, in line with WriteSubMessageTo, which
      // leaves it out.
      if (amountPercentage != 0) hash ^= amountPercentage.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // For example, amountPercentage 25 writes tag 101 (two bytes) and then 25 (one byte), 3
      // bytes in total, the same count CalculateSubMessageSize returns.
      if (amountPercentage != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(amountPercentage);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (amountPercentage != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(amountPercentage);
      }
      return size;
    }

    /// <summary>
    /// Overwrites all fields from other; a null other leaves this message unchanged.
    /// </summary>
    public void MergeFrom(HealingItem other) {
      if (other == null) {
        return;
      }
      id = other.id;
      activationTick = other.activationTick;
      collisionRadius = other.collisionRadius;
      itemViewPrefab = other.itemViewPrefab;
      disappearAfterTicks = other.disappearAfterTicks;
      eatItemVFX = other.eatItemVFX;
      amountPercentage = other.amountPercentage;
    }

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
          // If field 101 repeats, only its last value is kept.
          case 101: {
            amountPercentage = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
#endregion Designer generated code
