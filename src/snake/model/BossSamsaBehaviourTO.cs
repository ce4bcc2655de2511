/*
 * Runs a boss that repeatedly casts a configured spell a set number of times, then spawns minions
 * and waits until they are all gone before the next spell round. Behave advances this cycle once
 * per tick through three phases, chosen by which deadline is set. A pending spawn comes first,
 * then a pending spell; with neither pending, it checks for live minions and schedules the next
 * round. CastSpell counts casts and hands over to the spawn phase when the count is reached. The
 * remaining members copy, compare, merge and protobuf-encode the template, both deadlines, the
 * minion flag and the cast counter.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using protobuf;
using snake.gameconfig.spells;
namespace snake.model {

  #region Messages
  
  public class BossSamsaBehaviourTO : global::snake.model.BehaviourTO, pb::IMessage<BossSamsaBehaviourTO>
      , pb::IDeepCloneable<BossSamsaBehaviourTO> {    
    
    /// <summary>
    /// Config for spell level, spell id, cast interval and count, preparation delays and minion
    /// setup; read on every Behave.
    /// </summary>
    public global::snake.gameconfig.behaviours.BossSamsaBehaviourTemplate template;
    /// <summary>
    /// Tick when the next cast is due; 0 means no spell round is active.
    /// </summary>
    public int nextTickForSpell;
    /// <summary>
    /// Tick after which minions spawn; 0 means no spawn pending. Only one of the two deadlines is
    /// non-zero at a time.
    /// </summary>
    public int nextTickForSpawn;
    /// <summary>
    /// True from the spawn until HasBossSpawnedNPCs finds no minions left; while true, no new spell
    /// round starts.
    /// </summary>
    public bool hasSpawnedMinions;
    /// <summary>
    /// Casts made in the current round; reset to 0 when it reaches spellCastingTimes.
    /// </summary>
    public int spellingCounter;

    public BossSamsaBehaviourTO() {
    }
    
    /// <summary>
    /// Copies every field; the template is taken from Cloner.Clone instead of sharing the other's
    /// reference.
    /// </summary>
    public BossSamsaBehaviourTO(BossSamsaBehaviourTO other) : this() {
      firstTime = other.firstTime;
      if (other.template != null) {
        template = Cloner.Clone(other.template);
      } else template = null;
      nextTickForSpell = other.nextTickForSpell;
      nextTickForSpawn = other.nextTickForSpawn;
      hasSpawnedMinions = other.hasSpawnedMinions;
      spellingCounter = other.spellingCounter;
    }

    override public BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      BattleOngoingTO progress = context.battleProcessContext.progress;
      HeroTO heroParticipant = context.snake.GetSnakeLeader();
      if (heroParticipant == null) {
        return BehaviourReturnCode.Failure;
      }
      if (!heroParticipant.isBossHero) {
        return BehaviourReturnCode.Failure;
      }
      // Reapplied on every tick the leader is a boss hero, so the hero's spell level always
      // follows the template.
      heroParticipant.spellLevel = template.spellLevel;
      // Spawn phase: strict comparison, so a spawn due at tick 200 fires on tick 201. Clearing the
      // deadline leaves both deadlines at 0, which sends the following ticks to the waiting
      // branch.
      if (nextTickForSpawn > 0) {
        if (nextTickForSpawn < progress.tickNum) {
          SpawnMinions(context);
          hasSpawnedMinions = true;
          nextTickForSpawn = 0;
        }
      } else if (nextTickForSpell > 0) {
        if (nextTickForSpell <= progress.tickNum) {
          CastSpell(context);
        }
      } else {
        if (hasSpawnedMinions) {
          hasSpawnedMinions = HasBossSpawnedNPCs(progress, context.snake);
        }
        if (!hasSpawnedMinions) {
          nextTickForSpell = progress.tickNum + template.spellPreparationTicks;
        }
      }
      return BehaviourReturnCode.Success;
    }

    /// <summary>
    /// A non-boss snake with the same mappedPlayerId as the boss snake counts as a live minion.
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

    /// <summary>
    /// Looks up the spell by the template's spell id and casts it from the behaving hero. Example
    /// with interval 20 and spellCastingTimes 3, first cast at tick 100: casts at 100, 120 and 140.
    /// At the third cast the counter resets and the spell deadline clears, and a spawn is set for
    /// 140 plus spawnPreparationTicks.
    /// </summary>
    private void CastSpell(BehaviourContext context) {
      BattleConfigHandler battleConfigHandler = context.battleProcessContext.repositoryFactory.battleConfigHandler;
      SpellTemplate spellTemplate = battleConfigHandler.config.GetSpellTemplate(template.spellTemplate);
      context.battleProcessContext.repositoryFactory.spellRepository.CastSpell(spellTemplate, context.behavingHero, context.battleProcessContext, null);
      nextTickForSpell = context.battleProcessContext.progress.tickNum + template.spellCastingInterval;
      spellingCounter++;
      if (spellingCounter >= template.spellCastingTimes) {
        spellingCounter = 0;
        nextTickForSpell = 0;
        nextTickForSpawn = context.battleProcessContext.progress.tickNum + template.spawnPreparationTicks;
      }
    }

    /// <summary>
    /// Adds and prepares one minion at each non-boss NPC spawn point of the map. Each point's data
    /// is expected to be NpcSpawnEditorPointData.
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

    public BossSamsaBehaviourTO Clone() {
      return new BossSamsaBehaviourTO(this);
    }

    override public object CloneMessage() { return Clone(); }

    override public bool Equals(object other) {
      return Equals(other as BossSamsaBehaviourTO);
    }

    /// <summary>
    /// Equal when firstTime, the template (through Comparator.Equals) and all four state fields
    /// match.
    /// </summary>
    public bool Equals(BossSamsaBehaviourTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      if (!Comparator.Equals(template, other.template)) return false;
      if (nextTickForSpell != other.nextTickForSpell) return false;
      if (nextTickForSpawn != other.nextTickForSpawn) return false;
      if (hasSpawnedMinions != other.hasSpawnedMinions) return false;
      if (spellingCounter != other.spellingCounter) return false;
      return true;
    }

    override public int GetHashCode() {
      int hash = 1;
      if (firstTime == false) hash ^= firstTime.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      if (nextTickForSpell != 0) hash ^= nextTickForSpell.GetHashCode();
      if (nextTickForSpawn != 0) hash ^= nextTickForSpawn.GetHashCode();
      if (hasSpawnedMinions != false) hash ^= hasSpawnedMinions.GetHashCode();
      if (spellingCounter != 0) hash ^= spellingCounter.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only set fields, under numbers 100 to 104. Defaults (null, 0, false) are omitted, so
    /// they come back as defaults on read. The order and conditions must match
    /// CalculateSubMessageSize.
    /// </summary>
    override public void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (template != null) {
        output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
      if (nextTickForSpell != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(nextTickForSpell);
      }
      if (nextTickForSpawn != 0) {
        output.WriteTag(102, pb::WireFormat.WireType.Varint);
        output.WriteInt32(nextTickForSpawn);
      }
      if (hasSpawnedMinions != false) {
        output.WriteTag(103, pb::WireFormat.WireType.Varint);
        output.WriteBool(hasSpawnedMinions);
      }
      if (spellingCounter != 0) {
        output.WriteTag(104, pb::WireFormat.WireType.Varint);
        output.WriteInt32(spellingCounter);
      }
    }

    /// <summary>
    /// Sums tag and value sizes for exactly the fields WriteSubMessageTo writes; every tag here is
    /// two bytes because the field numbers exceed 15.
    /// </summary>
    override public int CalculateSubMessageSize() {
      int size = 0;
      if (template != null) {
        size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
      }
      if (nextTickForSpell != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(nextTickForSpell);
      }
      if (nextTickForSpawn != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(nextTickForSpawn);
      }
      if (hasSpawnedMinions != false) {
        size += pb::CodedOutputStream.ComputeTagSize(103) + pb::CodedOutputStream.ComputeBoolSize(hasSpawnedMinions);
      }
      if (spellingCounter != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(104) + pb::CodedOutputStream.ComputeInt32Size(spellingCounter);
      }
      return size;
    }

    /// <summary>
    /// Overwrites every scalar even when the other's value is a default, and merges the template
    /// into the existing one or into a new one.
    /// </summary>
    public void MergeFrom(BossSamsaBehaviourTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      if (other.template != null) {
        if (template == null) {
          template = new global::snake.gameconfig.behaviours.BossSamsaBehaviourTemplate();
        }
        template.MergeFrom(other.template);
      }
      nextTickForSpell = other.nextTickForSpell;
      nextTickForSpawn = other.nextTickForSpawn;
      hasSpawnedMinions = other.hasSpawnedMinions;
      spellingCounter = other.spellingCounter;
    }

    /// <summary>
    /// Field 1 fills the inherited firstTime, and unknown fields are skipped. The template is read
    /// into any existing instance.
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
          case 100: {
            if (template == null) {
              template = new global::snake.gameconfig.behaviours.BossSamsaBehaviourTemplate();
            }
            input.ReadMessage(template);
            break;
          }
          case 101: {
            nextTickForSpell = input.ReadInt32();
            break;
          }
          case 102: {
            nextTickForSpawn = input.ReadInt32();
            break;
          }
          case 103: {
            hasSpawnedMinions = input.ReadBool();
            break;
          }
          case 104: {
            spellingCounter = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
