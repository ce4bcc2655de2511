/*
 * Implements a bomb item for battles. When activated, it schedules a trigger action a configured
 * number of ticks ahead. When its item action runs, or when a snake collides with it, it damages
 * heroes inside two crossed rectangles centred on its position, can mark obstacles there as
 * destroyed, and queues an explosion event. Besides the shared item fields it carries an owner
 * player id and a damage value, stored as protobuf fields 101 and 102. ReadFrom takes the base
 * fields 1, 3, 4, 6, 7 and 8 and these two from one flat stream. Copying, merging, equality and
 * hashing all cover the same eight fields.
 */
using pb = global::Google.Protobuf;

namespace snake.model.items {
  public class BombermanBombItemTO : ItemTO, pb::IMessage<BombermanBombItemTO> {
    /// <summary>
    /// Passed to the collision handler and to the explosion event. It is serialized as field 101,
    /// and a value of zero is not written at all.
    /// </summary>
    public int ownerPlayerId;
    /// <summary>
    /// Explode stops at once when this is zero or negative, so such a bomb hits no hero, destroys
    /// no obstacle and raises no event.
    /// </summary>
    public int damage;
    public BombermanBombItemTO() {
    }
    /// <summary>
    /// Position is cloned so the copy never shares a mutable position object with the source; the
    /// strings are immutable and can be shared.
    /// </summary>
    public BombermanBombItemTO(BombermanBombItemTO other) : this() {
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
      ownerPlayerId = other.ownerPlayerId;
      damage = other.damage;
    }
    /// <summary>
    /// Does not explode here; it only schedules a ScheduledItemTriggerActionTO carrying this item's
    /// id. Example: tickNum 100 with explodeDelayTicks 30 schedules the action for tick 130.
    /// </summary>
    protected override void ActivateItem(BattleProcessContext context) {
      global::snake.gameconfig.items.BombermanBombItemTemplate template = context.repositoryFactory.battleConfigHandler.config.GetItemTemplate(templateId) as global::snake.gameconfig.items.BombermanBombItemTemplate;
      global::snake.model.action.ScheduledItemTriggerActionTO action = new global::snake.model.action.ScheduledItemTriggerActionTO();
      action.itemId = id;
      int targetTick = context.progress.tickNum + template.explodeDelayTicks;
      context.repositoryFactory.battleModelHelper.ScheduleActionInProgress(context.progress, targetTick, action);
    }
    /// <summary>
    /// Builds a plus-shaped blast from two boxes centred by subtracting half of each extent.
    /// Example: width 100 and length 500 at (1000, 1000) give a box at (950, 750) of size 100×500,
    /// then one at (750, 950) of size 500×100. Integer division rounds odd halves down, so width 5
    /// starts at x−2.
    /// </summary>
    void Explode(BattleProcessContext context, global::snake.gameconfig.items.BombermanBombItemTemplate template) {
      if (damage <= 0) {
        return;
      }
      // One handler instance, carrying this bomb's damage and owner, is reused for both boxes.
      BombermanBombItemCollisionHandler collisionHandler = new BombermanBombItemCollisionHandler(damage, ownerPlayerId);
      BoundingBoxTO bombExplosionBoxX = new BoundingBoxTO(position.x - template.explosionWidth/2, position.y - template.explosionLength/2, template.explosionWidth, template.explosionLength);
      context.heroesCollisionRepository.ProcessCollisions(bombExplosionBoxX, collisionHandler, context);
      // Obstacles are looked up in the attack-blocking repository, separate from heroes, and only
      // when the template allows destruction.
      if (template.canDestroyObstacles) {
        System.Collections.Generic.List<common.NGQuadTreeItem> quadItems = context.attackBlockingCollisionRepository.FindCollisions(bombExplosionBoxX);
        ObstacleHelper.MarkObstacleAsDestroyed(quadItems, context);
      }
      // Same extents with width and length swapped, giving the crossing arm of the plus.
      BoundingBoxTO bombExplosionBoxY = new BoundingBoxTO(position.x - template.explosionLength/2, position.y - template.explosionWidth/2, template.explosionLength, template.explosionWidth);
      context.heroesCollisionRepository.ProcessCollisions(bombExplosionBoxY, collisionHandler, context);
      if (template.canDestroyObstacles) {
        System.Collections.Generic.List<common.NGQuadTreeItem> quadItems = context.attackBlockingCollisionRepository.FindCollisions(bombExplosionBoxY);
        ObstacleHelper.MarkObstacleAsDestroyed(quadItems, context);
      }
      // The event carries the two extents rather than the boxes, and it is queued only after both
      // passes have run.
      BombermanBombItemExplosionEvent explosionEvent = new BombermanBombItemExplosionEvent(ownerPlayerId, position, template.explosionLength, template.explosionWidth, template.explosionVFX, template.explosionVFXDurationMS);
      context.actionEvents.Enqueue(explosionEvent);
    }
    /// <summary>
    /// A missing template, or one that is not a bomb template, makes the action end silently with
    /// no explosion.
    /// </summary>
    protected override void ApplyItemAction(BattleProcessContext context) {
      global::snake.gameconfig.items.BombermanBombItemTemplate template = context.repositoryFactory.battleConfigHandler.config.GetItemTemplate(templateId) as global::snake.gameconfig.items.BombermanBombItemTemplate;
      if (template == null) {
        return;
      }
      Explode(context, template);
    }
    /// <summary>
    /// Touching the bomb detonates it immediately, whatever action is still scheduled; the
    /// colliding snake itself is not used.
    /// </summary>
    public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake) {
      ApplyItemAction(context);
    }
    public BombermanBombItemTO Clone() {
      return new BombermanBombItemTO(this);
    }
    public override object CloneMessage() {
      return new BombermanBombItemTO(this);
    }
    public override bool Equals(object other) {
      return Equals(other as BombermanBombItemTO);
    }
    /// <summary>
    /// Fields are checked in declaration order and the first mismatch returns false; null gives
    /// false and the same instance gives true.
    /// </summary>
    public bool Equals(BombermanBombItemTO other) {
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
      if (ownerPlayerId != other.ownerPlayerId) return false;
      if (damage != other.damage) return false;
      return true;
    }
    /// <summary>
    /// XORs field hashes, skipping fields at their default values, so an all-default item hashes to
    /// 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0) hash ^= id.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (position != null) hash ^= position.GetHashCode();
      if (isInvisible != false) hash ^= isInvisible.GetHashCode();
      if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
      if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
      if (ownerPlayerId != 0) hash ^= ownerPlayerId.GetHashCode();
      if (damage != 0) hash ^= damage.GetHashCode();
      return hash;
    }
    /// <summary>
    /// Writes only this subclass's fields as varints under tags 101 and 102; zero values are
    /// omitted, matching proto3 defaults.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (ownerPlayerId != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(ownerPlayerId);
      }
      if (damage != 0) {
        output.WriteTag(102, pb::WireFormat.WireType.Varint);
        output.WriteInt32(damage);
      }
    }
    /// <summary>
    /// Must agree byte for byte with WriteSubMessageTo. Example: ownerPlayerId 5 costs 2 tag bytes
    /// (field 101 encodes as 808) plus 1 value byte, 3 in total; a negative int32 takes 10 value
    /// bytes.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (ownerPlayerId != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(ownerPlayerId);
      }
      if (damage != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(damage);
      }
      return size;
    }
    /// <summary>
    /// A null source is a no-op. Scalars and strings are overwritten even when the source holds
    /// defaults, while position is merged into the existing object and kept when the source has
    /// none.
    /// </summary>
    public void MergeFrom(BombermanBombItemTO other) {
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
      ownerPlayerId = other.ownerPlayerId;
      damage = other.damage;
    }
    /// <summary>
    /// Reads until ReadTag returns 0. Unknown field numbers are skipped, and field 4 merges into
    /// any position already present instead of replacing it.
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
            ownerPlayerId = input.ReadInt32();
            break;
          }
          case 102: {
            damage = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
