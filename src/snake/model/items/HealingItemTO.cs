/*
 * Implements a healing pickup for battles. When a snake collides with it, every hero of that snake
 * is healed by amountPercentage of that hero's own maximum health, and one heal event per hero
 * records the amount actually restored. The snake's health-cube counter then rises by one.
 * Activation and the item action do nothing for this item. Its single extra field is serialized as
 * protobuf field 101 alongside the shared item fields, and copying, merging, equality and hashing
 * all include it.
 */
using pb = global::Google.Protobuf;

namespace snake.model.items {
  public class HealingItemTO : ItemTO, pb::IMessage<HealingItemTO> {
    /// <summary>
    /// A percentage applied to each hero's maximum health. Zero is not serialized and reads back as
    /// zero.
    /// </summary>
    public int amountPercentage;
    public HealingItemTO() {
    }
    public HealingItemTO(HealingItemTO other) : this() {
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
      amountPercentage = other.amountPercentage;
    }
    /// <summary>
    /// Healing happens only on collision; these two overrides are intentionally empty.
    /// </summary>
    protected override void ActivateItem(BattleProcessContext context) {
    }
    protected override void ApplyItemAction(BattleProcessContext context) {
    }
    public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake) {
      // Each hero is handled independently, so heroes with different maximum health receive
      // different heal amounts from the same percentage.
      for (int heroIndex = 0; heroIndex < snake.heroes.Count; heroIndex++) {
        HeroTO heroTO = snake.heroes[heroIndex];
        int heroMaxHealth = context.repositoryFactory.heroService.GetHeroMaxHealth(heroTO);
        // The heal amount is derived by the stats service from the hero's maximum health and this
        // item's percentage.
        int amountToHeal = context.repositoryFactory.heroStatsService.GetValuePercentageOfReferenceValue(heroMaxHealth, amountPercentage);
        // The event uses the value HealHero returns rather than the requested amount, since the
        // two can differ.
        int actualAmountHealed = context.repositoryFactory.heroService.HealHero(heroTO, amountToHeal);
        // The first argument is passed as -1 for every heal from this item.
        HeroHealEvent healEvent = new HeroHealEvent(-1, heroTO.heroId, actualAmountHealed);
        context.actionEvents.Enqueue(healEvent);
      }
      // Counted once per pickup, even when the snake has no heroes and nothing was healed.
      snake.healthCubeCount++;
    }
    public HealingItemTO Clone() {
      return new HealingItemTO(this);
    }
    public override object CloneMessage() {
      return new HealingItemTO(this);
    }
    public override bool Equals(object other) {
      return Equals(other as HealingItemTO);
    }
    /// <summary>
    /// Compares the base fields and amountPercentage in order; null gives false and the same
    /// instance gives true.
    /// </summary>
    public bool Equals(HealingItemTO other) {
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
      if (amountPercentage != other.amountPercentage) return false;
      return true;
    }
    /// <summary>
    /// Default values contribute nothing to the XOR, consistent with Equals treating them like any
    /// other value.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0) hash ^= id.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (position != null) hash ^= position.GetHashCode();
      if (isInvisible != false) hash ^= isInvisible.GetHashCode();
      if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
      if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
      if (amountPercentage != 0) hash ^= amountPercentage.GetHashCode();
      return hash;
    }
    /// <summary>
    /// Only amountPercentage belongs to this sub-message, written as a varint under tag 101 and
    /// only when it is non-zero.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (amountPercentage != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(amountPercentage);
      }
    }
    /// <summary>
    /// Must match WriteSubMessageTo. Example: 25 needs 2 tag bytes plus 1 value byte, 3 bytes in
    /// total.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (amountPercentage != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(amountPercentage);
      }
      return size;
    }
    /// <summary>
    /// Null is ignored. amountPercentage is overwritten even when the source value is 0, and
    /// position is merged into the current instance.
    /// </summary>
    public void MergeFrom(HealingItemTO other) {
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
      amountPercentage = other.amountPercentage;
    }
    /// <summary>
    /// Recognises the base fields plus 101 for amountPercentage; every other field is skipped.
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
          case 101: {
            amountPercentage = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
