/*
 * Defines the battle-tick behaviour objects for heroes. The behaviour tree calls Behave on them,
 * and they read the current tick from the battle progress and store future work as absolute tick
 * numbers. The fallback type does nothing on Behave and only carries a type number and an opaque
 * byte payload. The two boss types each run a staged cycle, using 0 in nextStageTick and
 * nextTickForSpawn to mean "not yet scheduled" and filling both on the first Behave call. For the
 * boss types, WriteSubMessageTo, CalculateSubMessageSize and ReadFrom agree on field numbers 100
 * to 107, so the scheduled ticks survive a write and read.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
using snake.model.spells;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.gameconfig.behaviours;
namespace snake.model
{
	/// <summary>
	/// Behaviour whose Behave succeeds without touching the context. It only keeps an inheritance
	/// type number (field 999999) and a byte payload (field 999998) read back from a stream.
	/// </summary>
	public class _UnknownBehaviourTO : BehaviourTO, Google.Protobuf.IMessage<_UnknownBehaviourTO>  {
		public int _inheritanceType;
		/// <summary>
		/// Held as bytes that are already encoded. WriteSubMessageTo emits them verbatim with no
		/// tag of their own, and CalculateSubMessageSize counts exactly their length.
		/// </summary>
		public byte[] _inheritanceBytes;

		public _UnknownBehaviourTO() {}

		/// <summary>
		/// Copies the array reference, not its contents, so the copy and the source share one
		/// buffer and a change made through either shows in both.
		/// </summary>
		public _UnknownBehaviourTO(_UnknownBehaviourTO other) : this() {
			firstTime = other.firstTime;
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}

	  /// <summary>
	  /// Returns Success on every tick without reading context or reactor, so a hero carrying this
	  /// behaviour stays idle while its tree still succeeds.
	  /// </summary>
	  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
	    return BehaviourReturnCode.Success;
	  }
		#region Implementation of BehaviourTO
		public _UnknownBehaviourTO Clone() {
			return new _UnknownBehaviourTO(this);
		}
		public override object CloneMessage() {
			return new _UnknownBehaviourTO(this);
		}
		#endregion

		public override int GetHashCode() {
			int hash = 1;
			if (firstTime == false) hash ^= firstTime.GetHashCode();
			if (_inheritanceType != default(int)) hash ^= _inheritanceType.GetHashCode();
			if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
			return hash;
		}

		public override bool Equals(object other) {
			return Equals(other as _UnknownBehaviourTO);
		}
		public bool Equals(_UnknownBehaviourTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (firstTime != other.firstTime) return false;
			if (_inheritanceType != other._inheritanceType) return false;
			if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
			return true;
		}

		/// <summary>
		/// Only the payload is written: _inheritanceType is not emitted here, and a null payload
		/// writes nothing, matching a size of 0 below.
		/// </summary>
		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
				if (_inheritanceBytes != null) {
					output.WriteRawBytes(_inheritanceBytes);
				}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
				if (_inheritanceBytes != null) {
					size += _inheritanceBytes.Length;
				}
			return size;
		}

		/// <summary>
		/// Overwrites every field from other, even with false, 0 or null, and shares other's byte
		/// array. A null other leaves this object unchanged.
		/// </summary>
		public void MergeFrom(_UnknownBehaviourTO other) {
			if (other == null) {
				return;
			}
			firstTime = other.firstTime;
				_inheritanceType = other._inheritanceType;
				_inheritanceBytes = other._inheritanceBytes;
		}

		/// <summary>
		/// Reads tags until ReadTag returns 0 at the end of input. Unrecognised field numbers are
		/// skipped, and a field that appears twice keeps the last value read.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input) {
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

// Behaviours

namespace snake.model
{
	/// <summary>
	/// Boss behaviour that cycles SeekPlayer, then BackToBase, then StationaryShoot, then
	/// SeekPlayer again. Stage deadlines are absolute ticks in nextStageTick, while the stage
	/// itself is kept on the behaving hero's behaviourState. Minion waves run on their own schedule
	/// through nextTickForSpawn.
	/// </summary>
	public class BossArcherBehaviourTO : BehaviourTO, Google.Protobuf.IMessage<BossArcherBehaviourTO>  {
		/// <summary>
		/// Tuning values: stage lengths, shoot interval, spawn delay and minion setup. Behave reads
		/// it on its first call to schedule the first stage and spawn, so it must be non-null by
		/// then.
		/// </summary>
		public BossArcherBehaviourTemplate template;
		public int nextStageTick;
		/// <summary>
		/// Starts at 0, so the first StationaryShoot tick fires at once. After each shot it is
		/// pushed shootIntervalTicks ahead.
		/// </summary>
		public int nextShootTick;
		public int nextTickForSpawn;

		public BossArcherBehaviourTO() {}

		/// <summary>
		/// Deep-clones the template through protobuf.Cloner so tuning edits on the copy do not
		/// reach the source; the tick counters are value copies.
		/// </summary>
		public BossArcherBehaviourTO(BossArcherBehaviourTO other) : this() {
			firstTime = other.firstTime;
			if (other.template != null) {
				template = protobuf.Cloner.Clone(other.template);
			}else{ template = null; }
			nextStageTick = other.nextStageTick;
			nextShootTick = other.nextShootTick;
			nextTickForSpawn = other.nextTickForSpawn;
		}

	  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
	    // 0 means no stage deadline is set, as in a new object or one read from a stream that
	    // omitted the zero field, so SeekPlayer opens the first stage. Example: at tick 40 with
	    // seekPlayerStageTicks 300, seeking ends at tick 340.
	    if (nextStageTick == 0) {
	      SeekPlayer(context);
	    }
	    if (nextTickForSpawn == 0) {
	      nextTickForSpawn = context.battleProcessContext.progress.tickNum + template.spawnPreparationTicks;
	    }
	    // Both initialisations above run before this check, so they happen even on a tick that
	    // returns Failure. Failure is returned when the snake has no leader or its leader is not
	    // the boss hero, and then no spawn or stage logic runs.
	    var leaderTO = context.snake.GetSnakeLeader();
	    if (leaderTO == null || !leaderTO.isBossHero) {
	      return BehaviourReturnCode.Failure;
	    }
	    // A wave spawns only once the deadline has strictly passed and none of the boss's minions
	    // remain. Example: set at tick 100 with spawnPreparationTicks 50, the deadline is 150 and
	    // the first wave appears at tick 151. If minions are still alive then, the test repeats
	    // each tick until they are gone, and the next deadline counts from the tick of spawning.
	    if (nextTickForSpawn > 0
	        && !HasBossSpawnedNPCs(context.battleProcessContext.progress, context.snake)
	        && nextTickForSpawn < context.battleProcessContext.progress.tickNum) {
	      SpawnMinions(context);
	      nextTickForSpawn = context.battleProcessContext.progress.tickNum + template.spawnPreparationTicks;
	    }

	    // The stage lives on the behaving hero's behaviourState rather than in this object, so the
	    // copy constructor and WriteSubMessageTo here do not carry it.
	    switch (context.behavingHero.behaviourState.behaviourStage) {
	      // while returning to base
	      case (int) BossArcherStage.BackToBase:
	        // An empty path means the route set by BackToBase has been walked. The snake is then
	        // halted, the stop is queued as a movement event, and the stationary shooting window
	        // begins.
	        if (context.snake.pathPoints.Count == 0) {
	          // base reached
	          context.snake.isStopped = true;
	          context.battleProcessContext.actionEvents.Enqueue(new TriggerSnakeMovementEvent(context.snake.snakeId, false));
	          context.behavingHero.behaviourState.behaviourStage = (int) BossArcherStage.StationaryShoot;
	          nextStageTick = context.battleProcessContext.progress.tickNum + template.stationaryShootStageTicks;
	        }
	        break;

	      // during shoot state
	      case (int) BossArcherStage.StationaryShoot:
	        // When the window ends, the boss's own snake is topped up with heroes before it sets
	        // off seeking again. Until then it shoots at most once per shootIntervalTicks.
	        if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
	          RepopulateDiedMinions(context);
	          SeekPlayer(context);
	        } else {
	          if (nextShootTick <= context.battleProcessContext.progress.tickNum) {
	            ShootPlayer(context);
	            nextShootTick = context.battleProcessContext.progress.tickNum + template.shootIntervalTicks;
	          }
	        }
	        break;

	      // Covers SeekPlayer and any unlisted stage value: once the deadline passes, the boss
	      // heads home. nextStageTick is left as is here, because the StationaryShoot deadline is
	      // set only on reaching the base.
	      default:
	        if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
	          context.behavingHero.behaviourState.behaviourStage = (int) BossArcherStage.BackToBase;
	          BackToBase(context);
	        }
	        break;
	    }
	    return BehaviourReturnCode.Success;
	  }

	  /// <summary>
	  /// Aborts the current path before computing a new one toward the map's boss spawn point, so
	  /// the old route is not continued. The BackToBase case then waits for pathPoints to empty.
	  /// </summary>
	  private void BackToBase(BehaviourContext context) {
	    context.battleProcessContext.repositoryFactory.snakeService.AbortCurrentPath(context.snake);

	    var bossStartingPoint = context.battleProcessContext.tickConstants.mapTemplate.GetBossSpawnPoint();
	    LongPosition position = bossStartingPoint.position;
	    var ctx = context.battleProcessContext;
	    ctx.repositoryFactory.snakeService.UpdateCurrentSnakePath(ctx, context.snake, position);
	  }

	  /// <summary>
	  /// Restarts movement only if the snake was stopped, so the TriggerSnakeMovementEvent is
	  /// queued once per resume. It then opens a seek window of seekPlayerStageTicks from now.
	  /// </summary>
	  private void SeekPlayer(BehaviourContext context) {
	    if (context.snake.isStopped) {
	      // keep snake unit moving
	      context.snake.isStopped = false;
	      context.battleProcessContext.actionEvents.Enqueue(new TriggerSnakeMovementEvent(context.snake.snakeId, true));
	    }
	    context.behavingHero.behaviourState.behaviourStage = (int) BossArcherStage.SeekPlayer;
	    nextStageTick = context.battleProcessContext.progress.tickNum + template.seekPlayerStageTicks;
	  }

	  /// <summary>
	  /// Targets the leader of the first snake, in progress order, that is not an NPC and has
	  /// heroes; later player snakes are not chosen. The spell comes from the behaving hero's
	  /// spellTemplateId, is cast through the spell repository and is then aimed at that leader.
	  /// </summary>
	  private void ShootPlayer(BehaviourContext context) {
	    var battleProgress = context.battleProcessContext.progress;
	    SnakeTO player = null;
	    for (int i = 0; i < battleProgress.snakes.Count; i++) {
	      var candidate = battleProgress.snakes[i];
	      if (!candidate.isNpcSnake && candidate.heroes.Count > 0) {
	        player = candidate;
	        break;
	      }
	    }

	    // Reached when no non-NPC snake with heroes is in progress.
	    if (player == null) {
	      return;
	    }

	    var target = player.GetSnakeLeader();
	    var repositoryFactory = context.battleProcessContext.repositoryFactory;
	    var battleConfigHandler = repositoryFactory.battleConfigHandler;
	    SpellTemplate spellTemplate = battleConfigHandler.config.GetSpellTemplate(context.behavingHero.spellTemplateId);
	    SpellTO spellTO = context.battleProcessContext.repositoryFactory.spellRepository.CastSpell(spellTemplate, context.behavingHero, context.battleProcessContext);
	    spellTO.InitTargetHero(target);
	  }

	  /// <summary>
	  /// Refills by position using the first bossSnake template: heroes are added for template
	  /// indexes from the snake's current hero count up to the template's count. Example: with a
	  /// template of 5 heroes and 3 left, indexes 3 and 4 are added, while a snake with 5 or more
	  /// gets none. Nothing happens when the level lists no boss snake template.
	  /// </summary>
	  private void RepopulateDiedMinions(BehaviourContext context) {
	    var minionSnakes = context.battleProcessContext.tickConstants.mapLevelTemplate.bossSnake;
	    if (minionSnakes.Count == 0) {
	      return;
	    }
	    var behaviourId = context.battleProcessContext.tickConstants.mapLevelTemplate.npcBehaviourId;
	    var snakeService = context.battleProcessContext.repositoryFactory.snakeService;
	    var minionSnakeTemplate = minionSnakes[0];
	    for (int i = context.snake.heroes.Count; i < minionSnakeTemplate.heroes.Count; i++) {
	      var spawnTemplate = minionSnakeTemplate.heroes[i];
	      snakeService.AddNpcHeroToNpcSnake(context.snake, context.battleProcessContext.progress, spawnTemplate, i, behaviourId, context.battleProcessContext.actionEvents);
	    }
	  }

	  /// <summary>
	  /// Creates one NPC snake for each map NPC spawn point whose data is not flagged isBoss, built
	  /// from spawnMinionUnits and spawnMinionBehaviour and then prepared as a bot snake. Each
	  /// spawn point's data is expected to be an NpcSpawnEditorPointData.
	  /// </summary>
	  private void SpawnMinions(BehaviourContext context) {
	    var spawnPoints = context.battleProcessContext.tickConstants.mapTemplate.GetNpcSpawnPoints();
	    for (int i = 0; i < spawnPoints.Count; i++) {
	      var spawnPoint = spawnPoints[i];
	      var spawnData = spawnPoint.data as NpcSpawnEditorPointData;
	      if (spawnData.isBoss) { // special spawn is a boss
	        continue;
	      }
	      var npcSnake = context.battleProcessContext.repositoryFactory.npcService.
	        AddNpcSnakeToProgress(context.battleProcessContext.progress, spawnPoint,
	          template.spawnMinionUnits, template.spawnMinionBehaviour, context.battleProcessContext.actionEvents);

	      context.battleProcessContext.repositoryFactory.npcService.PrepareBotSnake(npcSnake, context.battleProcessContext.tickConstants.mapTemplate, false);
	    }
	  }

	  /// <summary>
	  /// Treats as a boss minion any snake that shares the boss snake's mappedPlayerId but is not
	  /// flagged as a boss snake. Returns false when there is none, including on an empty list.
	  /// </summary>
	  private bool HasBossSpawnedNPCs(BattleOngoingTO progress, SnakeTO bossSnake) {
	    for (int i = 0; i < progress.snakes.Count; i++) {
	      var snakeTO = progress.snakes[i];
	      if (snakeTO.mappedPlayerId == bossSnake.mappedPlayerId && !snakeTO.isBossSnake) { // I'm looking for boss's spawn, not boss itself
	        return true;
	      }
	    }
	    return false ;
	  }
		#region Implementation of BehaviourTO
		public BossArcherBehaviourTO Clone() {
			return new BossArcherBehaviourTO(this);
		}
		public override object CloneMessage() {
			return new BossArcherBehaviourTO(this);
		}
		#endregion

		public override int GetHashCode() {
			int hash = 1;
			if (firstTime == false) hash ^= firstTime.GetHashCode();
			if (template != null) hash ^= template.GetHashCode();
			if (nextStageTick != default(int)) hash ^= nextStageTick.GetHashCode();
			if (nextShootTick != default(int)) hash ^= nextShootTick.GetHashCode();
			if (nextTickForSpawn != default(int)) hash ^= nextTickForSpawn.GetHashCode();
			return hash;
		}

		public override bool Equals(object other) {
			return Equals(other as BossArcherBehaviourTO);
		}
		public bool Equals(BossArcherBehaviourTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (firstTime != other.firstTime) return false;
			if (!protobuf.Comparator.Equals(template, other.template)) return false;
			if (nextStageTick != other.nextStageTick) return false;
			if (nextShootTick != other.nextShootTick) return false;
			if (nextTickForSpawn != other.nextTickForSpawn) return false;
			return true;
		}

		/// <summary>
		/// Zero ticks and a null template are left out of the stream and read back as 0, which
		/// Behave treats as unscheduled. firstTime, field 1, is read by ReadFrom but is not written
		/// by this method.
		/// </summary>
		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
			if (template != null) {
				output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(template);
			}
			if (nextStageTick != default(int)) {
				output.WriteTag(105, pb::WireFormat.WireType.Varint);
				output.WriteInt32(nextStageTick);
			}
			if (nextShootTick != default(int)) {
				output.WriteTag(106, pb::WireFormat.WireType.Varint);
				output.WriteInt32(nextShootTick);
			}
			if (nextTickForSpawn != default(int)) {
				output.WriteTag(107, pb::WireFormat.WireType.Varint);
				output.WriteInt32(nextTickForSpawn);
			}
		}

		/// <summary>
		/// Each present field costs 2 tag bytes, since field numbers 100 to 107 shifted left by 3
		/// give tags from 800 to 856, which need two varint bytes. ComputeMessageSize already
		/// includes the template's length prefix.
		/// </summary>
		public override int CalculateSubMessageSize() {
			int size = 0;
			if (template != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(template);
			}
			if (nextStageTick != default(int)) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextStageTick);
			}
			if (nextShootTick != default(int)) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextShootTick);
			}
			if (nextTickForSpawn != default(int)) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextTickForSpawn);
			}
			return size;
		}

		/// <summary>
		/// Merges the template field by field into the existing one, creating it if absent, but
		/// overwrites every scalar. A merged-in 0 therefore clears a schedule, and Behave will set
		/// it up again.
		/// </summary>
		public void MergeFrom(BossArcherBehaviourTO other) {
			if (other == null) {
				return;
			}
			firstTime = other.firstTime;
			if (other.template != null) {
				if (template == null) {
					template = new BossArcherBehaviourTemplate();
				}
			  template.MergeFrom(other.template);
			}
			nextStageTick = other.nextStageTick;
			nextShootTick = other.nextShootTick;
			nextTickForSpawn = other.nextTickForSpawn;
		}

		/// <summary>
		/// Reads into the existing template instance when one is present, so a template already on
		/// this object is merged with the streamed one rather than replaced.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input) {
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
						template = new BossArcherBehaviourTemplate();
					}
				  input.ReadMessage(template);
				  break;
				}
				case 105: {
					nextStageTick = input.ReadInt32();
					break;
				}
				case 106: {
					nextShootTick = input.ReadInt32();
					break;
				}
				case 107: {
					nextTickForSpawn = input.ReadInt32();
					break;
				}
				}
			}
		}
	}
}


namespace snake.model
{
	/// <summary>
	/// Boss behaviour that cycles NoAction, then SpeedBoost, then Mirror, then Shooting, then
	/// NoAction again. The stage is kept in bossStage and copied to the hero's behaviourState on
	/// each change, so, unlike the archer, the stage itself is serialised as field 104.
	/// </summary>
	public class BossNinjaCatBehaviourTO : BehaviourTO, Google.Protobuf.IMessage<BossNinjaCatBehaviourTO>  {
		public BossNinjaCatBehaviourTemplate template;
		public int bossStage;
		public int nextStageTick;
		/// <summary>
		/// Not reset between cycles. Starting at 0, the first Mirror tick spawns a mirror at once,
		/// and in a later cycle a mirror also appears at once if the old deadline has already
		/// passed.
		/// </summary>
		public int nextMirrorTick;
		public int nextTickForSpawn;

		public BossNinjaCatBehaviourTO() {}

		public BossNinjaCatBehaviourTO(BossNinjaCatBehaviourTO other) : this() {
			firstTime = other.firstTime;
			if (other.template != null) {
				template = protobuf.Cloner.Clone(other.template);
			}else{ template = null; }
			bossStage = other.bossStage;
			nextStageTick = other.nextStageTick;
			nextMirrorTick = other.nextMirrorTick;
			nextTickForSpawn = other.nextTickForSpawn;
		}

	  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
	    // Example: a first call at tick 10 with noActionStageTicks 60 keeps the boss in NoAction
	    // until tick 70, when the final else-if below switches to SpeedBoost.
	    if (nextStageTick == 0) {
	      bossStage = (int) NinjaCat.NoAction;
	      context.behavingHero.behaviourState.behaviourStage = bossStage;
	      nextStageTick = context.battleProcessContext.progress.tickNum + template.noActionStageTicks;
	    }
	    if (nextTickForSpawn == 0) {
	      nextTickForSpawn = context.battleProcessContext.progress.tickNum + template.spawnPreparationTicks;
	    }
	    var leaderTO = context.snake.GetSnakeLeader();
	    if (leaderTO == null || !leaderTO.isBossHero) {
	      return BehaviourReturnCode.Failure;
	    }
	    if (nextTickForSpawn > 0
	        && !HasBossSpawnedNPCs(context.battleProcessContext.progress, context.snake)
	        && nextTickForSpawn < context.battleProcessContext.progress.tickNum) {
	      SpawnMinions(context);
	      nextTickForSpawn = context.battleProcessContext.progress.tickNum + template.spawnPreparationTicks;
	    }

	    // While the stage lasts, the speed effect is added again each tick with an end a full
	    // speedBoostStageTicks after now; nothing is added on the tick the stage began. Example:
	    // with 100 stage ticks and a start at tick 70, calls run on ticks 71 to 169, the last
	    // giving an end of 269.
	    if (bossStage == (int) NinjaCat.SpeedBoost) {
	      if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
	        bossStage = (int) NinjaCat.Mirror;
	        context.behavingHero.behaviourState.behaviourStage = bossStage;
	        nextStageTick = context.battleProcessContext.progress.tickNum + template.mirrorStageTicks;
				// Entering Mirror here and entering SpeedBoost below both set the hero's
				// actionAvailabeTick to the new stage's end tick; the Shooting and NoAction
				// transitions leave it unchanged.
				context.behavingHero.actionAvailabeTick = nextStageTick;
	      } else {
	        var endTick = context.battleProcessContext.progress.tickNum + template.speedBoostStageTicks;
	        context.battleProcessContext.repositoryFactory.snakeService.AddSpeedBoostEffect(context.snake, template.speedBoost, endTick);
	      }
	    } else if (bossStage == (int) NinjaCat.Mirror) {
	      if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
	        // Mirrors are removed before shooting starts, and KillAllMirrors matches every snake
	        // in progress flagged isMirror, not only this boss's. The cooldown buff is set to the
	        // negated cooldownReduce and goes back to 0 when Shooting ends.
	        KillAllMirrors(context.battleProcessContext);
	        bossStage = (int) NinjaCat.Shooting;
	        context.behavingHero.behaviourState.behaviourStage = bossStage;
	        context.battleProcessContext.repositoryFactory.heroService.SetAttackCooldownBuff(context.behavingHero, -template.cooldownReduce);
	        nextStageTick = context.battleProcessContext.progress.tickNum + template.shootStageTicks;
	      } else {
	        if (nextMirrorTick <= context.battleProcessContext.progress.tickNum) {
	          // CreateMirrorSpellSnake only builds the snake, so adding it to progress.snakes
	          // happens here.
	          var mirrorSnake = CreateMirrorSpellSnake(context.battleProcessContext, context.snake, template.mirrorBehaviourTemplateId,
	            template.mirrorBossLevelTemplateId);
	          context.battleProcessContext.progress.snakes.Add(mirrorSnake);
	          nextMirrorTick = context.battleProcessContext.progress.tickNum + template.mirrorIntervalTicks;
	        }
	      }
	    } else if (bossStage == (int) NinjaCat.Shooting) {
	      if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
	        bossStage = (int) NinjaCat.NoAction;
	        context.behavingHero.behaviourState.behaviourStage = bossStage;
	        context.battleProcessContext.repositoryFactory.heroService.SetAttackCooldownBuff(context.behavingHero, 0);
	        nextStageTick = context.battleProcessContext.progress.tickNum + template.noActionStageTicks;
	      }
	    } else if (nextStageTick <= context.battleProcessContext.progress.tickNum) {
	      bossStage = (int) NinjaCat.SpeedBoost;
	      context.behavingHero.behaviourState.behaviourStage = bossStage;
	      nextStageTick = context.battleProcessContext.progress.tickNum + template.speedBoostStageTicks;
				context.behavingHero.actionAvailabeTick = nextStageTick;
	    }
	    return BehaviourReturnCode.Success;
	  }

	  private void KillAllMirrors(BattleProcessContext context) {
	    for (int i = 0; i < context.progress.snakes.Count; i++) {
	      var snakeTO = context.progress.snakes[i];
	      if (snakeTO.isMirror) {
	        context.repositoryFactory.snakeService.KillSnake(snakeTO, context);
	      }
	    }
	  }

	  /// <summary>
	  /// Builds a copy of originalSnake with a new snake id and one mirror hero per original hero,
	  /// at the same index. Boss heroes are recreated from bossMirrorLevelTemplateId, split into an
	  /// NPC id and a step, using the original skin and position; other heroes are cloned. Each
	  /// mirror hero is flagged isMirror, takes on the original's effects, gets its own behaviour
	  /// state from npcBehaviourTemplateId and is announced by a NewHeroAddedEvent.
	  /// </summary>
	  private SnakeTO CreateMirrorSpellSnake(BattleProcessContext context, SnakeTO originalSnake, string npcBehaviourTemplateId, string bossMirrorLevelTemplateId) {
	    var progress = context.progress;
	    var actionEvents = context.actionEvents;
	    SnakeService snakeService = context.repositoryFactory.snakeService;
	    NPCService npcService = context.repositoryFactory.npcService;
	    BattleModelHelper battleModelHelper = context.repositoryFactory.battleModelHelper;
	    var gameConfig = context.GetBattleConfigHandler().config;
	    SnakeTO mirrorSnake = npcService.CreateNpcSnakeMirrorSpell(progress.NextSnakeId(), originalSnake);
	    mirrorSnake.isBossSnake = false; // mirror snake can be killed by player
	    // copy hero
	    for (int i = 0; i < originalSnake.heroes.Count; i++) {
	      HeroTO originalHero = originalSnake.heroes[i];
	      HeroTO mirrorHero = null;
	      if (originalHero.isBossHero) {
	        // create boss clone
	        String bossMirrorNpcId;
	        Int32 bossMirrorStep;
	        LevelIdHelper.SplitLevelId(bossMirrorLevelTemplateId, out bossMirrorNpcId, out bossMirrorStep);

	        mirrorHero = snakeService.heroService.CreateNpcHero(bossMirrorNpcId, bossMirrorStep, progress.NextHeroId(), originalHero.skinId);
	        mirrorHero.position = originalHero.position.Clone();
	      } else {
	        mirrorHero = snakeService.heroService.CreateClonedHeroFromOriginal(progress.NextHeroId(), originalHero);
	      }
	      mirrorHero.isMirror = true;
	      snakeService.AddHeroToSnake(mirrorSnake, mirrorHero, context.tickConstants.mapTemplate, i);
	      // repopulate all effects on this hero
	      battleModelHelper.PropagateHeroInEffects(progress, originalHero.heroId, mirrorHero.heroId);

	      // Each mirror hero gets a new BehaviourStateTO, whose behaviour comes from the
	      // predefined template looked up by npcBehaviourTemplateId.
	      BehaviourStateTO behaviourStateTO = new BehaviourStateTO();
	      var predefinedBehaviourTemplate = gameConfig.GetPredefinedBehaviourTemplate(npcBehaviourTemplateId);
	      behaviourStateTO.behaviour = predefinedBehaviourTemplate.behaviourTemplate.CreateBehaviourTO();
	      mirrorHero.behaviourState = behaviourStateTO;
	      actionEvents.Enqueue(new NewHeroAddedEvent(mirrorHero, mirrorSnake, 0));
	    }

	    // Seeds the route with one turning point at the first hero's position and the snake's
	    // facing. Reading heroes[0] requires originalSnake to have at least one hero.
	    mirrorSnake.turningPoints.Add(new TurningPoint {position = mirrorSnake.heroes[0].position.Clone(), direction = mirrorSnake.facing});
	    return mirrorSnake;
	  }

	  /// <summary>
	  /// Same spawning as the archer: one NPC snake per NPC spawn point not flagged isBoss, using
	  /// this template's minion units and behaviour.
	  /// </summary>
	  private void SpawnMinions(BehaviourContext context) {
	    var spawnPoints = context.battleProcessContext.tickConstants.mapTemplate.GetNpcSpawnPoints();
	    for (int i = 0; i < spawnPoints.Count; i++) {
	      var spawnPoint = spawnPoints[i];
	      var spawnData = spawnPoint.data as NpcSpawnEditorPointData;
	      if (spawnData.isBoss) { // special spawn is a boss
	        continue;
	      }
	      var npcSnake = context.battleProcessContext.repositoryFactory.npcService.
	        AddNpcSnakeToProgress(context.battleProcessContext.progress, spawnPoint,
	          template.spawnMinionUnits, template.spawnMinionBehaviour, context.battleProcessContext.actionEvents);

	      context.battleProcessContext.repositoryFactory.npcService.PrepareBotSnake(npcSnake, context.battleProcessContext.tickConstants.mapTemplate, false);
	    }
	  }

	  /// <summary>
	  /// Same test as the archer's: a minion is any non-boss snake that shares the boss snake's
	  /// mappedPlayerId.
	  /// </summary>
	  private bool HasBossSpawnedNPCs(BattleOngoingTO progress, SnakeTO bossSnake) {
	    for (int i = 0; i < progress.snakes.Count; i++) {
	      var snakeTO = progress.snakes[i];
	      if (snakeTO.mappedPlayerId == bossSnake.mappedPlayerId && !snakeTO.isBossSnake) { // I'm looking for boss's spawn, not boss itself
	        return true;
	      }
	    }
	    return false ;
	  }
		#region Implementation of BehaviourTO
		public BossNinjaCatBehaviourTO Clone() {
			return new BossNinjaCatBehaviourTO(this);
		}
		public override object CloneMessage() {
			return new BossNinjaCatBehaviourTO(this);
		}
		#endregion

		public override int GetHashCode() {
			int hash = 1;
			if (firstTime == false) hash ^= firstTime.GetHashCode();
			if (template != null) hash ^= template.GetHashCode();
			if (bossStage != default(int)) hash ^= bossStage.GetHashCode();
			if (nextStageTick != default(int)) hash ^= nextStageTick.GetHashCode();
			if (nextMirrorTick != default(int)) hash ^= nextMirrorTick.GetHashCode();
			if (nextTickForSpawn != default(int)) hash ^= nextTickForSpawn.GetHashCode();
			return hash;
		}

		public override bool Equals(object other) {
			return Equals(other as BossNinjaCatBehaviourTO);
		}
		public bool Equals(BossNinjaCatBehaviourTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (firstTime != other.firstTime) return false;
			if (!protobuf.Comparator.Equals(template, other.template)) return false;
			if (bossStage != other.bossStage) return false;
			if (nextStageTick != other.nextStageTick) return false;
			if (nextMirrorTick != other.nextMirrorTick) return false;
			if (nextTickForSpawn != other.nextTickForSpawn) return false;
			return true;
		}

		/// <summary>
		/// Adds bossStage as field 104 to the archer's fields. Fields at their default are omitted
		/// and read back as 0, which Behave treats as unscheduled.
		/// </summary>
		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
			if (template != null) {
				output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(template);
			}
			if (bossStage != default(int)) {
				output.WriteTag(104, pb::WireFormat.WireType.Varint);
				output.WriteInt32(bossStage);
			}
			if (nextStageTick != default(int)) {
				output.WriteTag(105, pb::WireFormat.WireType.Varint);
				output.WriteInt32(nextStageTick);
			}
			if (nextMirrorTick != default(int)) {
				output.WriteTag(106, pb::WireFormat.WireType.Varint);
				output.WriteInt32(nextMirrorTick);
			}
			if (nextTickForSpawn != default(int)) {
				output.WriteTag(107, pb::WireFormat.WireType.Varint);
				output.WriteInt32(nextTickForSpawn);
			}
		}

		/// <summary>
		/// 2 tag bytes per field, as in the archer, because the tags for fields 100 to 107 lie
		/// between 128 and 16383.
		/// </summary>
		public override int CalculateSubMessageSize() {
			int size = 0;
			if (template != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(template);
			}
			if (bossStage != default(int)) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(bossStage);
			}
			if (nextStageTick != default(int)) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextStageTick);
			}
			if (nextMirrorTick != default(int)) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextMirrorTick);
			}
			if (nextTickForSpawn != default(int)) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextTickForSpawn);
			}
			return size;
		}

		/// <summary>
		/// Like the archer's merge: the template is merged, and every scalar, bossStage included,
		/// is overwritten even with 0.
		/// </summary>
		public void MergeFrom(BossNinjaCatBehaviourTO other) {
			if (other == null) {
				return;
			}
			firstTime = other.firstTime;
			if (other.template != null) {
				if (template == null) {
					template = new BossNinjaCatBehaviourTemplate();
				}
			  template.MergeFrom(other.template);
			}
			bossStage = other.bossStage;
			nextStageTick = other.nextStageTick;
			nextMirrorTick = other.nextMirrorTick;
			nextTickForSpawn = other.nextTickForSpawn;
		}

		/// <summary>
		/// Only fields present in the stream are assigned, so absent ones keep their current
		/// values. Read into a fresh object to get 0 for omitted fields.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input) {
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
						template = new BossNinjaCatBehaviourTemplate();
					}
				  input.ReadMessage(template);
				  break;
				}
				case 104: {
					bossStage = input.ReadInt32();
					break;
				}
				case 105: {
					nextStageTick = input.ReadInt32();
					break;
				}
				case 106: {
					nextMirrorTick = input.ReadInt32();
					break;
				}
				case 107: {
					nextTickForSpawn = input.ReadInt32();
					break;
				}
				}
			}
		}
	}
}
