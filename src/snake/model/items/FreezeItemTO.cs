/*
 * Implements a freeze pickup for battles. When a snake collides with it, the snake is frozen at
 * once, and a FreezeActionTO naming that snake is scheduled for the tick at which the freeze ends.
 * One freeze visual effect per hero is queued to last the same span. Activation and the item
 * action are empty, and the item has no fields beyond the shared ones. Its serialization, copying,
 * equality and hashing therefore cover only the base fields.
 */
using pb = global::Google.Protobuf;

namespace snake.model.items {
  public class FreezeItemTO : ItemTO, pb::IMessage<FreezeItemTO> {
    public FreezeItemTO() {
    }
    /// <summary>
    /// Position is deep-cloned; the other base fields are copied directly.
    /// </summary>
    public FreezeItemTO(FreezeItemTO other) : this() {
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
    /// <summary>
    /// The freeze is driven entirely by collision, so activation and the item action are empty.
    /// </summary>
    protected override void ActivateItem(BattleProcessContext context) {
    }
    protected override void ApplyItemAction(BattleProcessContext context) {
    }
    public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake) {
      // The direct cast throws on a template of another type; a null template ends the collision
      // with no effect.
      global::snake.gameconfig.items.FreezeTemplateItem template = (global::snake.gameconfig.items.FreezeTemplateItem)context.repositoryFactory.battleConfigHandler.config.GetItemTemplate(templateId);
      if (template == null) {
        return;
      }
      // Only the affected snake id is stored on the action; it is then scheduled for the tick
      // computed below.
      global::snake.model.action.FreezeActionTO freezeActionTO = new global::snake.model.action.FreezeActionTO();
      freezeActionTO.affectedSnakeId = snake.snakeId;
      // Example: tickNum 200 and unfreezeTick 50 give tick 250.
      int unfreezeTargetTickNum = context.progress.tickNum + template.unfreezeTick;
      // The snake is frozen now, and the scheduled action uses the same target tick, so the freeze
      // and its end share one value.
      global::snake.model.action.FreezeActionTO.FreezeSnake(context, snake, unfreezeTargetTickNum);
      context.repositoryFactory.battleModelHelper.ScheduleActionInProgress(context.progress, unfreezeTargetTickNum, freezeActionTO);
      // Converts ticks to milliseconds for the visual effect. Example: 50 ticks at 20 ms per tick
      // gives 1000 ms.
      int vfxDurationMS = template.unfreezeTick * context.tickConstants.tickIntervalMs;
      // Each hero gets its own effect, placed at that hero's position at the moment of collision;
      // a snake with no heroes gets none.
      for (int heroIndex = 0; heroIndex < snake.heroes.Count; heroIndex++) {
        HeroTO heroTO = snake.heroes[heroIndex];
        VFXPlayEvent freezeVfxEvent = new VFXPlayEvent("freeze-vfx", heroTO.position, null, vfxDurationMS, heroTO.heroId, false);
        context.actionEvents.Enqueue(freezeVfxEvent);
      }
    }
    public FreezeItemTO Clone() {
      return new FreezeItemTO(this);
    }
    public override object CloneMessage() {
      return new FreezeItemTO(this);
    }
    public override bool Equals(object other) {
      return Equals(other as FreezeItemTO);
    }
    /// <summary>
    /// Compares the six base fields in order; null gives false and the same instance gives true.
    /// </summary>
    public bool Equals(FreezeItemTO other) {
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
      return true;
    }
    /// <summary>
    /// Fields at their default values are skipped, so equal items hash the same and an all-default
    /// item hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0) hash ^= id.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (position != null) hash ^= position.GetHashCode();
      if (isInvisible != false) hash ^= isInvisible.GetHashCode();
      if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
      if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
      return hash;
    }
    /// <summary>
    /// No subclass fields exist, so nothing is written and the size below is 0.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }
    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }
    /// <summary>
    /// Null is a no-op. Position is merged into the current instance, creating one if needed, and
    /// is left alone when the source has none.
    /// </summary>
    public void MergeFrom(FreezeItemTO other) {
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
    /// <summary>
    /// Reads tags until 0; field numbers outside the base set are skipped.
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
        }
      }
    }
  }
}
