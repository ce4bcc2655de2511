/*
 * Drives a boss that alternates between a seek stage and a lightning stage while periodically
 * spawning minions, and carries that state through protobuf serialization. Behave runs once per
 * tick: it starts the first stage and the first spawn timer, checks that the snake leader is a
 * boss hero, and spawns minions when the timer has passed and none are alive. It then flips the
 * stage once nextStageTick is reached. The current stage number is kept on the behaving hero's
 * behaviourState, while the two tick deadlines live on this object. Clone, Equals, MergeFrom and
 * the read/write pair copy, compare and encode firstTime, template and both deadlines.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using protobuf;
namespace snake.model {

  #region Messages
  
  public class BossPandaBehaviourTO : global::snake.model.BehaviourTO, pb::IMessage<BossPandaBehaviourTO>
      , pb::IDeepCloneable<BossPandaBehaviourTO> {
    
    /// <summary>
    /// Config for stage lengths, spawn delay and minion units and behaviour; Behave reads it on
    /// every call, so it must be set before the first tick.
    /// </summary>
    public global::snake.gameconfig.behaviours.BossPandaBehaviourTemplate template;
    /// <summary>
    /// Tick at which the current stage ends; 0 means no stage has started, which makes the next
    /// Behave run SeekPlayer.
    /// </summary>
    public int nextStageTick;
    /// <summary>
    /// Tick after which minions may spawn; 0 means not yet scheduled.
    /// </summary>
    public int nextTickForSpawn;

    public BossPandaBehaviourTO() {
    }

    /// <summary>
    /// Copies every field; the template comes from Cloner.Clone rather than sharing the other
    /// object's reference.
    /// </summary>
    public BossPandaBehaviourTO(BossPandaBehaviourTO other) : this() {
      firstTime = other.firstTime;
      if (other.template != null) {
        template = Cloner.Clone(other.template);
      } else template = null;
      nextStageTick = other.nextStageTick;
      nextTickForSpawn = other.nextTickForSpawn;
    }

    override public BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      // Runs before the boss-hero checks, so the lightning tiles are switched off and the first
      // seek stage is timed even on a tick that returns Failure.
      if (nextStageTick == 0) {
        SeekPlayer(context);
      }
      // Example: at tick 200 with spawnPreparationTicks 100, the first spawn becomes possible
      // after tick 300.
      if (nextTickForSpawn == 0) {
        nextTickForSpawn = context.battleProcessContext.progress.tickNum + template.spawnPreparationTicks;
      }
      HeroTO heroParticipant = context.snake.GetSnakeLeader();
      if (heroParticipant == null) {
        return BehaviourReturnCode.Failure;
      }
      if (!heroParticipant.isBossHero) {
        return BehaviourReturnCode.Failure;
      }
      // Comparison is strict, so with nextTickForSpawn 300 the spawn happens on tick 301 at the
      // earliest. While any minion is alive the timer is left as is, so spawning resumes on the
      // first tick after they are all gone. It is then rescheduled a full spawnPreparationTicks
      // later.
      if (nextTickForSpawn > 0 && !HasBossSpawnedNPCs(context.battleProcessContext.progress, context.snake) && nextTickForSpawn < context.battleProcessContext.progress.tickNum) {
        SpawnMinions(context);
        nextTickForSpawn = context.battleProcessContext.progress.tickNum + template.spawnPreparationTicks;
      }
      // Stage 1 is the lightning stage; any other value is treated as the seek stage. Example with
      // seekPlayerStageTicks 50 and lightningStageTicks 30, starting at tick 100: seek until 150,
      // lightning until 180, seek until 230.
      int stage = context.behavingHero.behaviourState.behaviourStage;
      if (stage == 1) {
        if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
          SeekPlayer(context);
        }
      } else {
        if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
          ShowLightning(context);
        }
      }
      return BehaviourReturnCode.Success;
    }

    /// <summary>
    /// Disables every LightningTileTO among the active tiles and queues an UpdateTileEvent for
    /// each. It then sets the stage to 0 and times the stage end from the current tick.
    /// </summary>
    private void SeekPlayer(BehaviourContext context) {
      for (int i = 0; i < context.battleProcessContext.progress.activeTiles.Count; i++) {
        snake.model.tiles.LightningTileTO lightningTileTO = context.battleProcessContext.progress.activeTiles[i] as snake.model.tiles.LightningTileTO;
        if (lightningTileTO != null) {
          lightningTileTO.enabled = false;
          context.battleProcessContext.actionEvents.Enqueue(new UpdateTileEvent(lightningTileTO));
        }
      }
      context.behavingHero.behaviourState.behaviourStage = 0;
      nextStageTick = context.battleProcessContext.progress.tickNum + template.seekPlayerStageTicks;
    }

    /// <summary>
    /// Mirror of SeekPlayer: enables every lightning tile, queues an update event for each, sets
    /// stage 1 and times the lightning stage.
    /// </summary>
    private void ShowLightning(BehaviourContext context) {
      for (int i = 0; i < context.battleProcessContext.progress.activeTiles.Count; i++) {
        snake.model.tiles.LightningTileTO lightningTileTO = context.battleProcessContext.progress.activeTiles[i] as snake.model.tiles.LightningTileTO;
        if (lightningTileTO != null) {
          lightningTileTO.enabled = true;
          context.battleProcessContext.actionEvents.Enqueue(new UpdateTileEvent(lightningTileTO));
        }
      }
      context.behavingHero.behaviourState.behaviourStage = 1;
      nextStageTick = context.battleProcessContext.progress.tickNum + template.lightningStageTicks;
    }

    /// <summary>
    /// Adds one minion snake at every NPC spawn point whose data is not marked isBoss, then
    /// prepares it as a bot. Each point's data is expected to be NpcSpawnEditorPointData. The NPC
    /// service posts its events to the same action queue.
    /// </summary>
    private void SpawnMinions(BehaviourContext context) {
      scg::List<snake.gameconfig.EditorPoint> npcSpawnPoints = context.battleProcessContext.tickConstants.mapTemplate.GetNpcSpawnPoints();
      for (int i = 0; i < npcSpawnPoints.Count; i++) {
        snake.gameconfig.EditorPoint spawnPoint = npcSpawnPoints[i];
        snake.gameconfig.NpcSpawnEditorPointData editorPointData = spawnPoint.data as snake.gameconfig.NpcSpawnEditorPointData;
        if (!editorPointData.isBoss) {
          SnakeTO snake = context.battleProcessContext.repositoryFactory.npcService.AddNpcSnakeToProgress(context.battleProcessContext.progress, spawnPoint, template.spawnMinionUnits, template.spawnMinionBehaviour, context.battleProcessContext.actionEvents);
          context.battleProcessContext.repositoryFactory.npcService.PrepareBotSnake(snake, context.battleProcessContext.tickConstants.mapTemplate, false);
        }
      }
    }

    /// <summary>
    /// Counts any non-boss snake that shares the boss snake's mappedPlayerId as a spawned minion;
    /// returns true on the first match.
    /// </summary>
    private bool HasBossSpawnedNPCs(BattleOngoingTO progress, SnakeTO bossSnake) {
      for (int i = 0; i < progress.snakes.Count; i++) {
        SnakeTO snakeTO = progress.snakes[i];
        if (snakeTO.mappedPlayerId == bossSnake.mappedPlayerId && !snakeTO.isBossSnake) {
          return true;
        }
      }
      return false;
    }

    public BossPandaBehaviourTO Clone() {
      return new BossPandaBehaviourTO(this);
    }

    override public object CloneMessage() { return Clone(); }

    override public bool Equals(object other) {
      return Equals(other as BossPandaBehaviourTO);
    }

    /// <summary>
    /// Two instances are equal when firstTime, the template (through Comparator.Equals) and both
    /// deadlines match.
    /// </summary>
    public bool Equals(BossPandaBehaviourTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      if (!Comparator.Equals(template, other.template)) return false;
      if (nextStageTick != other.nextStageTick) return false;
      if (nextTickForSpawn != other.nextTickForSpawn) return false;
      return true;
    }

    override public int GetHashCode() {
      int hash = 1;
      if (firstTime == false) hash ^= firstTime.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      if (nextStageTick != 0) hash ^= nextStageTick.GetHashCode();
      if (nextTickForSpawn != 0) hash ^= nextTickForSpawn.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only fields that are set (non-null template, non-zero ticks) under field numbers 101,
    /// 105 and 106. The order and conditions must match CalculateSubMessageSize.
    /// </summary>
    override public void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (template != null) {
        output.WriteTag(101, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
      if (nextStageTick != 0) {
        output.WriteTag(105, pb::WireFormat.WireType.Varint);
        output.WriteInt32(nextStageTick);
      }
      if (nextTickForSpawn != 0) {
        output.WriteTag(106, pb::WireFormat.WireType.Varint);
        output.WriteInt32(nextTickForSpawn);
      }
    }

    /// <summary>
    /// Each tag above field number 15 takes two bytes, so a set nextStageTick of 1000 costs 2 tag
    /// bytes plus 2 varint bytes.
    /// </summary>
    override public int CalculateSubMessageSize() {
      int size = 0;
      if (template != null) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeMessageSize(template);
      }
      if (nextStageTick != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(105) + pb::CodedOutputStream.ComputeInt32Size(nextStageTick);
      }
      if (nextTickForSpawn != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(106) + pb::CodedOutputStream.ComputeInt32Size(nextTickForSpawn);
      }
      return size;
    }

    /// <summary>
    /// Scalars are overwritten even when the other's value is zero. The template is merged into the
    /// existing one, or into a fresh one when this object has none.
    /// </summary>
    public void MergeFrom(BossPandaBehaviourTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      if (other.template != null) {
        if (template == null) {
          template = new global::snake.gameconfig.behaviours.BossPandaBehaviourTemplate();
        }
        template.MergeFrom(other.template);
      }
      nextStageTick = other.nextStageTick;
      nextTickForSpawn = other.nextTickForSpawn;
    }

    /// <summary>
    /// Reads until tag 0. Field 1 fills the inherited firstTime, and unknown fields are skipped.
    /// The template is read into any existing instance rather than replaced.
    /// </summary>
    override public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            firstTime = input.ReadBool();
            break;
          }
          case 101: {
            if (template == null) {
              template = new global::snake.gameconfig.behaviours.BossPandaBehaviourTemplate();
            }
            input.ReadMessage(template);
            break;
          }
          case 105: {
            nextStageTick = input.ReadInt32();
            break;
          }
          case 106: {
            nextTickForSpawn = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
