/*
 * A lightning tile that, on each tick while enabled, finds the snakes touching its bounding box,
 * damages their heroes by a percentage of each hero's template health, and queues damage and
 * chained lightning visual events. It also serves as a protobuf message for this tile subtype. The
 * base class writes and reads the shared tile fields, and this class adds only the enabled flag,
 * as field 101. Cloning, merging and equality cover the serialized fields, including those from
 * the base class.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using pb = global::Google.Protobuf;
namespace snake.model.tiles {
  public class LightningTileTO : TileTO, IMessage<LightningTileTO>, IEquatable<LightningTileTO>, IDeepCloneable<LightningTileTO> {

    /// <summary>
    /// Made lazily on the first effective tick and reused afterwards. It is not copied, compared,
    /// hashed or serialized, so a clone builds its own handler.
    /// </summary>
    private LightningTileCollisionHandler handler;

    /// <summary>
    /// Serialized as field 101, and only when true. When false, TickTile returns at once.
    /// </summary>
    public bool enabled;

    public LightningTileTO() {
    }

    /// <summary>
    /// Copies every serialized field. The bounding box is cloned through the protobuf cloner, so
    /// the copy never shares it with the original.
    /// </summary>
    public LightningTileTO(LightningTileTO other) : this() {
        id = other.id;
        templateId = other.templateId;
        if (other.bound != null) {
          bound = protobuf.Cloner.Clone<snake.model.BoundingBoxTO>(other.bound);
        } else {
          bound = null;
        }
        nextActiveTick = other.nextActiveTick;
        isValid = other.isValid;
        mappedPlayerId = other.mappedPlayerId;
        enabled = other.enabled;
    }

    /// <summary>
    /// Activation only announces the tile through a NewTileEvent. Damage happens in TickTile.
    /// </summary>
    public override void ActivateTile(BattleProcessContext context){
        
        context.actionEvents.Enqueue(new NewTileEvent(this));
    }

    public override void TickTile(BattleProcessContext context){
        
        if (enabled == false) return;

        // The template is looked up by this tile's templateId and must be a LightningTileTemplate.
        // Any other template type makes the tick a no-op.
        var templ = context.repositoryFactory.battleConfigHandler.config.tiles[templateId] as gameconfig.tiles.LightningTileTemplate;
        if (templ == null) return;

        // The handler keeps the damage and mappedPlayerId values it was built with. Reset then
        // clears the previous tick's results before collisions are processed again.
        if (handler == null)
            handler = new LightningTileCollisionHandler(templ.damage, mappedPlayerId);
        handler.Reset();

        // The handler fills its snakes and damagedHeroes collections from the heroes that collide
        // with this tile's bound. The loop below reads both.
        context.heroesCollisionRepository.ProcessCollisions(bound, handler, context);
        // The next activation is scheduled one template interval after the current tick.
        nextActiveTick = context.progress.tickNum + templ.tickIntervalInTicks;

        foreach(int snakeId in handler.snakes){

            var snake = context.LookupSnakeById(snakeId);
            if (snake == null) continue;
            if (snake.isBossSnake == true) continue; // no lightning attack to boss

            for(int j=0;j<snake.heroes.Count;j++){
                var newHero = snake.heroes[j];
                // Heroes already in the handler's damagedHeroes are skipped here. All other heroes
                // of the touched snake take template health times the template's damage divided by
                // 100.
                if (handler.damagedHeroes.ContainsKey(newHero.heroId) == false) {

                        var template = context.repositoryFactory.battleConfigHandler.config.GetHeroLevelTemplate(newHero.templateId, newHero.heroLevel);
                        
                        var healthLost = context.repositoryFactory.heroService.DamageHero(context, newHero, template.health * (templ.damage / 100), GameConfigConstants.InvalidMappedPlayerId);

                        context.actionEvents.Enqueue(new DamageHeroesEvent(newHero.heroId, healthLost));

                        
                }

                // An arc links each hero to the one before it, and that includes heroes skipped
                // for damage. For example, a snake with heroes A, B and C gets two events, A to B
                // and B to C.
                if (j>0)
                context.actionEvents.Enqueue(new PlayLightningEvent(templ.spellVFX, snake.heroes[j-1].heroId, newHero.heroId, 50));

            }
        }
        
    }


    public LightningTileTO Clone() {
      return new LightningTileTO(this);
    }

    public override object CloneMessage(){
      return new LightningTileTO(this);
    }



    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LightningTileTO);
    }

    /// <summary>
    /// Compares each serialized field, base fields included. The handler is not compared.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LightningTileTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }

      if (id != other.id) return false;
if (!protobuf.Comparator.Equals(templateId, other.templateId)) return false;
if (!protobuf.Comparator.Equals(bound, other.bound)) return false;
if (nextActiveTick != other.nextActiveTick) return false;
if (isValid != other.isValid) return false;
if (mappedPlayerId != other.mappedPlayerId) return false;
if (enabled != other.enabled) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0) hash ^= id.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (bound != null) hash ^= bound.GetHashCode();
      if (nextActiveTick != 0) hash ^= nextActiveTick.GetHashCode();
      if (isValid != false) hash ^= isValid.GetHashCode();
      // Fields at their default value are left out of the hash, with -1 as mappedPlayerId's
      // default, matching what is skipped on write.
      if (mappedPlayerId != -1) hash ^= mappedPlayerId.GetHashCode();
      if (enabled != false) hash ^= enabled.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only this subtype's field. Base fields are written by WriteAbstractMessageTo.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (enabled != false) {
        // The two bytes are the varint tag for field 101 with wire type 0: 101 << 3 = 808, encoded
        // as 168, 6.
        output.WriteRawTag(168, 6);
        output.WriteBool(enabled);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (enabled != false) {
        // Two tag bytes plus one byte for the bool.
        size += 2 + 1;
      }
      return size;
    }


    /// <summary>
    /// Every scalar field is overwritten with the other message's value, defaults included. Only
    /// bound is merged into the existing box instead of being replaced.
    /// </summary>
    public void MergeFrom(LightningTileTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      templateId = other.templateId;
      if (other.bound != null) {
        if (bound == null) {
          bound = new snake.model.BoundingBoxTO();
        }
        bound.MergeFrom(other.bound);
      }
      nextActiveTick = other.nextActiveTick;
      isValid = other.isValid;
      mappedPlayerId = other.mappedPlayerId;
      enabled = other.enabled;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadInt32();
            break;
          }
          case 3: {
            templateId = input.ReadString();
            break;
          }
          case 4: {
            if (bound == null) {
              bound = new snake.model.BoundingBoxTO();
            }
            input.ReadMessage(bound);
            break;
          }
          case 5: {
            nextActiveTick = input.ReadInt32();
            break;
          }
          case 6: {
            isValid = input.ReadBool();
            break;
          }
          case 7: {
            mappedPlayerId = input.ReadInt32();
            break;
          }
          case 101: {
            enabled = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}
