/*
 * Two protobuf message types that hold game settings in public fields, each able to clone,
 * compare, hash, size, write and read itself through Google.Protobuf coded streams. BattleConfig
 * carries battle-wide numbers, flags, two string ids and one nested SnakeCollisionConfig, while
 * BattleModeRotationConfig carries a single minutes value. Each type's WriteTo and CalculateSize
 * test the same non-default conditions, and ReadFrom maps the same field numbers back onto the
 * same fields, so a field number or condition changed in one of the three must change in the
 * others. Fields left at zero, false or null are not written.
 */
using pb = global::Google.Protobuf;
namespace snake.gameconfig {
  /// <summary>
  /// Instances are mutable through their public fields, so callers that need an independent copy to
  /// change should take Clone.
  /// </summary>
  public class BattleConfig : pb::IMessage<BattleConfig>, pb::IMessage, System.IEquatable<BattleConfig>, pb::IDeepCloneable<BattleConfig> {
    public BattleConfig() {
    }
    /// <summary>
    /// Copies each field from other; this throws if other is null. Only snakeCollision is handled
    /// apart from the rest. Strings are immutable in .NET, so sharing their references does not let
    /// one instance change the other's text.
    /// </summary>
    public BattleConfig(BattleConfig other) : this() {
      newNpcNoCollisionTicks = other.newNpcNoCollisionTicks;
      battleTickIntervalMs = other.battleTickIntervalMs;
      battleTicksPerBatch = other.battleTicksPerBatch;
      isEnemyMysteryBoxVisible = other.isEnemyMysteryBoxVisible;
      isEnemyMysteryMan = other.isEnemyMysteryMan;
      heroRunThreshold = other.heroRunThreshold;
      minimumAttackCooldownTicks = other.minimumAttackCooldownTicks;
      // A null nested config stays null, so the clone also leaves field 23 out when it is written.
      if (other.snakeCollision != null) {
        snakeCollision = protobuf.Cloner.Clone<SnakeCollisionConfig>(other.snakeCollision);
      } else {
        snakeCollision = null;
      }
      snakeRespawnInvincibleDurationTicks = other.snakeRespawnInvincibleDurationTicks;
      defaultSnakeSpellId = other.defaultSnakeSpellId;
      maxNumberHeroesPerDeck = other.maxNumberHeroesPerDeck;
      epsilonSwipeInput = other.epsilonSwipeInput;
      initSnakeRespawnShieldItemTemplateId = other.initSnakeRespawnShieldItemTemplateId;
      outBattleAfterTicks = other.outBattleAfterTicks;
      outBattleHealingPercentage = other.outBattleHealingPercentage;
      outBattleHealingInterval = other.outBattleHealingInterval;
      battleWarmUpTimeSeconds = other.battleWarmUpTimeSeconds;
      revivePremiumCost = other.revivePremiumCost;
      collisionWarningBoundBoxBuffer = other.collisionWarningBoundBoxBuffer;
      maxCoinsThatCanBeCollected = other.maxCoinsThatCanBeCollected;
      reducedSpeedWhenAim = other.reducedSpeedWhenAim;
      numberOfBeginnerBattles = other.numberOfBeginnerBattles;
      damagePercentageTakenByBeginners = other.damagePercentageTakenByBeginners;
    }
    /// <summary>
    /// Clone and CloneMessage both go through the copy constructor and differ only in return type.
    /// </summary>
    public BattleConfig Clone() {
      return new BattleConfig(this);
    }
    /// <summary>
    /// Each field's initializer is also the value that WriteTo skips and GetHashCode ignores. A
    /// freshly built instance therefore serializes to zero bytes.
    /// </summary>
    public int newNpcNoCollisionTicks = 0;
    public int battleTickIntervalMs = 0;
    public int battleTicksPerBatch = 0;
    public bool isEnemyMysteryBoxVisible = false;
    public bool isEnemyMysteryMan = false;
    public int heroRunThreshold = 0;
    public int minimumAttackCooldownTicks = 0;
    /// <summary>
    /// Only nested message field (wire field 23); null means absent. ReadFrom and MergeFrom create
    /// it on demand and then merge into it.
    /// </summary>
    public SnakeCollisionConfig snakeCollision = null;
    public int snakeRespawnInvincibleDurationTicks = 0;
    /// <summary>
    /// For the two string fields WriteTo tests only for null, so an empty string is still written
    /// as a tag plus a zero length, while GetHashCode treats null and empty alike.
    /// </summary>
    public string defaultSnakeSpellId = null;
    public int maxNumberHeroesPerDeck = 0;
    /// <summary>
    /// Written as wire field 34 in four fixed bytes rather than as a varint.
    /// </summary>
    public float epsilonSwipeInput = 0f;
    public string initSnakeRespawnShieldItemTemplateId = null;
    public int outBattleAfterTicks = 0;
    public int outBattleHealingPercentage = 0;
    public int outBattleHealingInterval = 0;
    public int battleWarmUpTimeSeconds = 0;
    public int revivePremiumCost = 0;
    /// <summary>
    /// The only 64-bit field, written as an int64 varint under field 46.
    /// </summary>
    public long collisionWarningBoundBoxBuffer = 0L;
    public int maxCoinsThatCanBeCollected = 0;
    public int reducedSpeedWhenAim = 0;
    public int numberOfBeginnerBattles = 0;
    public int damagePercentageTakenByBeginners = 0;
    public object CloneMessage() {
      return new BattleConfig(this);
    }
    /// <summary>
    /// The as cast yields null for any object of another type, which the typed overload turns into
    /// false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as BattleConfig);
    }
    public bool Equals(BattleConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference short-circuits to true before any field is read.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (newNpcNoCollisionTicks != other.newNpcNoCollisionTicks) return false;
      if (battleTickIntervalMs != other.battleTickIntervalMs) return false;
      if (battleTicksPerBatch != other.battleTicksPerBatch) return false;
      if (isEnemyMysteryBoxVisible != other.isEnemyMysteryBoxVisible) return false;
      if (isEnemyMysteryMan != other.isEnemyMysteryMan) return false;
      if (heroRunThreshold != other.heroRunThreshold) return false;
      if (minimumAttackCooldownTicks != other.minimumAttackCooldownTicks) return false;
      // The nested message and the two strings go through protobuf.Comparator.Equals; the value
      // types use plain operators.
      if (!protobuf.Comparator.Equals(snakeCollision, other.snakeCollision)) return false;
      if (snakeRespawnInvincibleDurationTicks != other.snakeRespawnInvincibleDurationTicks) return false;
      if (!protobuf.Comparator.Equals(defaultSnakeSpellId, other.defaultSnakeSpellId)) return false;
      if (maxNumberHeroesPerDeck != other.maxNumberHeroesPerDeck) return false;
      // Plain float comparison: two separate instances that both hold NaN here compare unequal,
      // though an instance still equals itself through the reference check above.
      if (epsilonSwipeInput != other.epsilonSwipeInput) return false;
      if (!protobuf.Comparator.Equals(initSnakeRespawnShieldItemTemplateId, other.initSnakeRespawnShieldItemTemplateId)) return false;
      if (outBattleAfterTicks != other.outBattleAfterTicks) return false;
      if (outBattleHealingPercentage != other.outBattleHealingPercentage) return false;
      if (outBattleHealingInterval != other.outBattleHealingInterval) return false;
      if (battleWarmUpTimeSeconds != other.battleWarmUpTimeSeconds) return false;
      if (revivePremiumCost != other.revivePremiumCost) return false;
      if (collisionWarningBoundBoxBuffer != other.collisionWarningBoundBoxBuffer) return false;
      if (maxCoinsThatCanBeCollected != other.maxCoinsThatCanBeCollected) return false;
      if (reducedSpeedWhenAim != other.reducedSpeedWhenAim) return false;
      if (numberOfBeginnerBattles != other.numberOfBeginnerBattles) return false;
      if (damagePercentageTakenByBeginners != other.damagePercentageTakenByBeginners) return false;
      return true;
    }
    /// <summary>
    /// Starts at 1 and XORs in the hash of each field not at its default. Int32 hashes are the
    /// value itself, so newNpcNoCollisionTicks = 3 alone gives 1 ^ 3 = 2. Because XOR cancels,
    /// equal values in two fields undo each other. For example, heroRunThreshold = 7 and
    /// maxNumberHeroesPerDeck = 7 give 1 ^ 7 ^ 7 = 1, the same as an all-default instance.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (newNpcNoCollisionTicks != 0) hash ^= newNpcNoCollisionTicks.GetHashCode();
      if (battleTickIntervalMs != 0) hash ^= battleTickIntervalMs.GetHashCode();
      if (battleTicksPerBatch != 0) hash ^= battleTicksPerBatch.GetHashCode();
      // Boolean.GetHashCode of true is 1, so this flag alone turns the starting 1 into 0.
      if (isEnemyMysteryBoxVisible != false) hash ^= isEnemyMysteryBoxVisible.GetHashCode();
      if (isEnemyMysteryMan != false) hash ^= isEnemyMysteryMan.GetHashCode();
      if (heroRunThreshold != 0) hash ^= heroRunThreshold.GetHashCode();
      if (minimumAttackCooldownTicks != 0) hash ^= minimumAttackCooldownTicks.GetHashCode();
      if (snakeCollision != null) hash ^= snakeCollision.GetHashCode();
      if (snakeRespawnInvincibleDurationTicks != 0) hash ^= snakeRespawnInvincibleDurationTicks.GetHashCode();
      // Null and empty strings both leave the hash unchanged.
      if (defaultSnakeSpellId != null && defaultSnakeSpellId.Length != 0) hash ^= defaultSnakeSpellId.GetHashCode();
      if (maxNumberHeroesPerDeck != 0) hash ^= maxNumberHeroesPerDeck.GetHashCode();
      if (epsilonSwipeInput != 0f) hash ^= epsilonSwipeInput.GetHashCode();
      if (initSnakeRespawnShieldItemTemplateId != null && initSnakeRespawnShieldItemTemplateId.Length != 0) hash ^= initSnakeRespawnShieldItemTemplateId.GetHashCode();
      if (outBattleAfterTicks != 0) hash ^= outBattleAfterTicks.GetHashCode();
      if (outBattleHealingPercentage != 0) hash ^= outBattleHealingPercentage.GetHashCode();
      if (outBattleHealingInterval != 0) hash ^= outBattleHealingInterval.GetHashCode();
      if (battleWarmUpTimeSeconds != 0) hash ^= battleWarmUpTimeSeconds.GetHashCode();
      if (revivePremiumCost != 0) hash ^= revivePremiumCost.GetHashCode();
      if (collisionWarningBoundBoxBuffer != 0L) hash ^= collisionWarningBoundBoxBuffer.GetHashCode();
      if (maxCoinsThatCanBeCollected != 0) hash ^= maxCoinsThatCanBeCollected.GetHashCode();
      if (reducedSpeedWhenAim != 0) hash ^= reducedSpeedWhenAim.GetHashCode();
      if (numberOfBeginnerBattles != 0) hash ^= numberOfBeginnerBattles.GetHashCode();
      if (damagePercentageTakenByBeginners != 0) hash ^= damagePercentageTakenByBeginners.GetHashCode();
      return hash;
    }
    /// <summary>
    /// Writes the non-default fields in ascending field-number order, each as a tag followed by its
    /// value. CalculateSize must predict exactly these bytes, because length-prefixed embedding of
    /// this message relies on it.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (newNpcNoCollisionTicks != 0) {
        // A tag packs (field number << 3) | wire type. For field 10 as a varint that is 80, which
        // fits in one byte. From field 16 upward the value reaches 128 or more and needs two
        // bytes, as with field 19 giving 152.
        output.WriteTag(10, pb::WireFormat.WireType.Varint);
        output.WriteInt32(newNpcNoCollisionTicks);
      }
      if (battleTickIntervalMs != 0) {
        output.WriteTag(14, pb::WireFormat.WireType.Varint);
        output.WriteInt32(battleTickIntervalMs);
      }
      if (battleTicksPerBatch != 0) {
        output.WriteTag(15, pb::WireFormat.WireType.Varint);
        output.WriteInt32(battleTicksPerBatch);
      }
      if (isEnemyMysteryBoxVisible != false) {
        output.WriteTag(19, pb::WireFormat.WireType.Varint);
        output.WriteBool(isEnemyMysteryBoxVisible);
      }
      if (isEnemyMysteryMan != false) {
        output.WriteTag(20, pb::WireFormat.WireType.Varint);
        output.WriteBool(isEnemyMysteryMan);
      }
      if (heroRunThreshold != 0) {
        output.WriteTag(21, pb::WireFormat.WireType.Varint);
        output.WriteInt32(heroRunThreshold);
      }
      if (minimumAttackCooldownTicks != 0) {
        output.WriteTag(22, pb::WireFormat.WireType.Varint);
        output.WriteInt32(minimumAttackCooldownTicks);
      }
      if (snakeCollision != null) {
        // The nested message goes out with a length prefix, so its size is computed before its
        // bytes are written.
        output.WriteTag(23, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(snakeCollision);
      }
      if (snakeRespawnInvincibleDurationTicks != 0) {
        output.WriteTag(24, pb::WireFormat.WireType.Varint);
        output.WriteInt32(snakeRespawnInvincibleDurationTicks);
      }
      // Empty strings pass this null test and are written.
      if (defaultSnakeSpellId != null) {
        output.WriteTag(25, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(defaultSnakeSpellId);
      }
      if (maxNumberHeroesPerDeck != 0) {
        output.WriteTag(29, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxNumberHeroesPerDeck);
      }
      if (epsilonSwipeInput != 0f) {
        // Fixed32 matches the four value bytes counted in CalculateSize.
        output.WriteTag(34, pb::WireFormat.WireType.Fixed32);
        output.WriteFloat(epsilonSwipeInput);
      }
      if (initSnakeRespawnShieldItemTemplateId != null) {
        output.WriteTag(36, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(initSnakeRespawnShieldItemTemplateId);
      }
      if (outBattleAfterTicks != 0) {
        output.WriteTag(39, pb::WireFormat.WireType.Varint);
        output.WriteInt32(outBattleAfterTicks);
      }
      if (outBattleHealingPercentage != 0) {
        output.WriteTag(40, pb::WireFormat.WireType.Varint);
        output.WriteInt32(outBattleHealingPercentage);
      }
      if (outBattleHealingInterval != 0) {
        output.WriteTag(41, pb::WireFormat.WireType.Varint);
        output.WriteInt32(outBattleHealingInterval);
      }
      if (battleWarmUpTimeSeconds != 0) {
        output.WriteTag(42, pb::WireFormat.WireType.Varint);
        output.WriteInt32(battleWarmUpTimeSeconds);
      }
      if (revivePremiumCost != 0) {
        output.WriteTag(43, pb::WireFormat.WireType.Varint);
        output.WriteInt32(revivePremiumCost);
      }
      if (collisionWarningBoundBoxBuffer != 0L) {
        // Written with WriteInt64; a negative value takes the full ten varint bytes.
        output.WriteTag(46, pb::WireFormat.WireType.Varint);
        output.WriteInt64(collisionWarningBoundBoxBuffer);
      }
      if (maxCoinsThatCanBeCollected != 0) {
        output.WriteTag(47, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxCoinsThatCanBeCollected);
      }
      if (reducedSpeedWhenAim != 0) {
        output.WriteTag(48, pb::WireFormat.WireType.Varint);
        output.WriteInt32(reducedSpeedWhenAim);
      }
      if (numberOfBeginnerBattles != 0) {
        output.WriteTag(49, pb::WireFormat.WireType.Varint);
        output.WriteInt32(numberOfBeginnerBattles);
      }
      if (damagePercentageTakenByBeginners != 0) {
        output.WriteTag(50, pb::WireFormat.WireType.Varint);
        output.WriteInt32(damagePercentageTakenByBeginners);
      }
    }
    /// <summary>
    /// Adds tag bytes plus value bytes for each field WriteTo would write. The tag cost is 1 for
    /// fields 10 to 15 and 2 for fields 19 to 50, matching the tag arithmetic in WriteTo.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (newNpcNoCollisionTicks != 0) {
        // Example: battleTickIntervalMs = 50 costs 1 + 1 = 2 bytes, and 300 costs 1 + 2 = 3
        // because 300 needs two varint bytes. A negative int32 is sign-extended to ten bytes, so
        // -1 would cost 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(newNpcNoCollisionTicks);
      }
      if (battleTickIntervalMs != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battleTickIntervalMs);
      }
      if (battleTicksPerBatch != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(battleTicksPerBatch);
      }
      if (isEnemyMysteryBoxVisible != false) {
        // Two tag bytes plus one byte for the bool, which is always written as 1 since false is
        // skipped.
        size += 2 + 1;
      }
      if (isEnemyMysteryMan != false) {
        size += 2 + 1;
      }
      if (heroRunThreshold != 0) {
        // Field 21 gives 21 << 3 = 168, past one byte, hence the 2.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(heroRunThreshold);
      }
      if (minimumAttackCooldownTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(minimumAttackCooldownTicks);
      }
      if (snakeCollision != null) {
        // ComputeMessageSize counts the nested message's length prefix as well as its body.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(snakeCollision);
      }
      if (snakeRespawnInvincibleDurationTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(snakeRespawnInvincibleDurationTicks);
      }
      if (defaultSnakeSpellId != null) {
        // Counts the length prefix plus the UTF-8 byte length, so an empty string still adds 2 + 1
        // = 3 bytes.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(defaultSnakeSpellId);
      }
      if (maxNumberHeroesPerDeck != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxNumberHeroesPerDeck);
      }
      if (epsilonSwipeInput != 0f) {
        // Float values are always four bytes regardless of magnitude.
        size += 2 + 4;
      }
      if (initSnakeRespawnShieldItemTemplateId != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(initSnakeRespawnShieldItemTemplateId);
      }
      if (outBattleAfterTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(outBattleAfterTicks);
      }
      if (outBattleHealingPercentage != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(outBattleHealingPercentage);
      }
      if (outBattleHealingInterval != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(outBattleHealingInterval);
      }
      if (battleWarmUpTimeSeconds != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(battleWarmUpTimeSeconds);
      }
      if (revivePremiumCost != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(revivePremiumCost);
      }
      if (collisionWarningBoundBoxBuffer != 0L) {
        // Example: collisionWarningBoundBoxBuffer = 1 costs 2 + 1 = 3 bytes; any negative value
        // costs 2 + 10 = 12.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(collisionWarningBoundBoxBuffer);
      }
      if (maxCoinsThatCanBeCollected != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxCoinsThatCanBeCollected);
      }
      if (reducedSpeedWhenAim != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(reducedSpeedWhenAim);
      }
      if (numberOfBeginnerBattles != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(numberOfBeginnerBattles);
      }
      if (damagePercentageTakenByBeginners != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(damagePercentageTakenByBeginners);
      }
      return size;
    }
    /// <summary>
    /// Unlike the usual protobuf merge, every scalar and string is copied unconditionally, so
    /// defaults in other overwrite set values here. Only the nested config is truly merged. A null
    /// argument is ignored.
    /// </summary>
    public void MergeFrom(BattleConfig other) {
      if (other == null) {
        return;
      }
      // Example: if this has revivePremiumCost = 100 and other has 0, the result is 0, not 100.
      newNpcNoCollisionTicks = other.newNpcNoCollisionTicks;
      battleTickIntervalMs = other.battleTickIntervalMs;
      battleTicksPerBatch = other.battleTicksPerBatch;
      isEnemyMysteryBoxVisible = other.isEnemyMysteryBoxVisible;
      isEnemyMysteryMan = other.isEnemyMysteryMan;
      heroRunThreshold = other.heroRunThreshold;
      minimumAttackCooldownTicks = other.minimumAttackCooldownTicks;
      // A null nested config in other leaves ours untouched. Otherwise it is merged into our
      // instance, created first if missing, so our object is changed in place rather than
      // replaced.
      if (other.snakeCollision != null) {
        if (snakeCollision == null) {
          snakeCollision = new global::snake.gameconfig.SnakeCollisionConfig();
        }
        snakeCollision.MergeFrom(other.snakeCollision);
      }
      snakeRespawnInvincibleDurationTicks = other.snakeRespawnInvincibleDurationTicks;
      // A null string in other replaces our string with null.
      defaultSnakeSpellId = other.defaultSnakeSpellId;
      maxNumberHeroesPerDeck = other.maxNumberHeroesPerDeck;
      epsilonSwipeInput = other.epsilonSwipeInput;
      initSnakeRespawnShieldItemTemplateId = other.initSnakeRespawnShieldItemTemplateId;
      outBattleAfterTicks = other.outBattleAfterTicks;
      outBattleHealingPercentage = other.outBattleHealingPercentage;
      outBattleHealingInterval = other.outBattleHealingInterval;
      battleWarmUpTimeSeconds = other.battleWarmUpTimeSeconds;
      revivePremiumCost = other.revivePremiumCost;
      collisionWarningBoundBoxBuffer = other.collisionWarningBoundBoxBuffer;
      maxCoinsThatCanBeCollected = other.maxCoinsThatCanBeCollected;
      reducedSpeedWhenAim = other.reducedSpeedWhenAim;
      numberOfBeginnerBattles = other.numberOfBeginnerBattles;
      damagePercentageTakenByBeginners = other.damagePercentageTakenByBeginners;
    }
    /// <summary>
    /// Reads tags until the stream reports the end, assigning each known field. Fields missing from
    /// the input keep whatever value the instance already had, so reading into a used instance
    /// mixes old and new values. A repeated scalar or string field takes its last value.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers are skipped, not kept, so writing this object back drops them.
          default:
            input.SkipLastField();
            break;
          case 10: {
            newNpcNoCollisionTicks = input.ReadInt32();
            break;
          }
          case 14: {
            battleTickIntervalMs = input.ReadInt32();
            break;
          }
          case 15: {
            battleTicksPerBatch = input.ReadInt32();
            break;
          }
          case 19: {
            isEnemyMysteryBoxVisible = input.ReadBool();
            break;
          }
          case 20: {
            isEnemyMysteryMan = input.ReadBool();
            break;
          }
          case 21: {
            heroRunThreshold = input.ReadInt32();
            break;
          }
          case 22: {
            minimumAttackCooldownTicks = input.ReadInt32();
            break;
          }
          case 23: {
            // Reuses an existing nested instance, so repeated occurrences of field 23, or a prior
            // MergeFrom, accumulate into one object.
            if (snakeCollision == null) {
              snakeCollision = new global::snake.gameconfig.SnakeCollisionConfig();
            }
            input.ReadMessage(snakeCollision);
            break;
          }
          case 24: {
            snakeRespawnInvincibleDurationTicks = input.ReadInt32();
            break;
          }
          case 25: {
            defaultSnakeSpellId = input.ReadString();
            break;
          }
          case 29: {
            maxNumberHeroesPerDeck = input.ReadInt32();
            break;
          }
          case 34: {
            epsilonSwipeInput = input.ReadFloat();
            break;
          }
          case 36: {
            initSnakeRespawnShieldItemTemplateId = input.ReadString();
            break;
          }
          case 39: {
            outBattleAfterTicks = input.ReadInt32();
            break;
          }
          case 40: {
            outBattleHealingPercentage = input.ReadInt32();
            break;
          }
          case 41: {
            outBattleHealingInterval = input.ReadInt32();
            break;
          }
          case 42: {
            battleWarmUpTimeSeconds = input.ReadInt32();
            break;
          }
          case 43: {
            revivePremiumCost = input.ReadInt32();
            break;
          }
          case 46: {
            collisionWarningBoundBoxBuffer = input.ReadInt64();
            break;
          }
          case 47: {
            maxCoinsThatCanBeCollected = input.ReadInt32();
            break;
          }
          case 48: {
            reducedSpeedWhenAim = input.ReadInt32();
            break;
          }
          case 49: {
            numberOfBeginnerBattles = input.ReadInt32();
            break;
          }
          case 50: {
            damagePercentageTakenByBeginners = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  /// <summary>
  /// A single-field settings message built on the same pattern as BattleConfig. Its sole value is
  /// wire field 1.
  /// </summary>
  public class BattleModeRotationConfig : pb::IMessage<BattleModeRotationConfig>, pb::IMessage, System.IEquatable<BattleModeRotationConfig>, pb::IDeepCloneable<BattleModeRotationConfig> {
    public BattleModeRotationConfig() {
    }
    public BattleModeRotationConfig(BattleModeRotationConfig other) : this() {
      rotationTimeMins = other.rotationTimeMins;
    }
    public BattleModeRotationConfig Clone() {
      return new BattleModeRotationConfig(this);
    }
    /// <summary>
    /// Zero is both the default and the value left out of writes and hashing.
    /// </summary>
    public int rotationTimeMins = 0;
    public object CloneMessage() {
      return new BattleModeRotationConfig(this);
    }
    public override bool Equals(object other) {
      return Equals(other as BattleModeRotationConfig);
    }
    public bool Equals(BattleModeRotationConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (rotationTimeMins != other.rotationTimeMins) return false;
      return true;
    }
    /// <summary>
    /// Example: rotationTimeMins = 30 gives 1 ^ 30 = 31, and 0 leaves 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (rotationTimeMins != 0) hash ^= rotationTimeMins.GetHashCode();
      return hash;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      if (rotationTimeMins != 0) {
        // Field 1 as a varint gives tag byte (1 << 3) | 0 = 8.
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(rotationTimeMins);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (rotationTimeMins != 0) {
        // Example: 30 minutes costs 1 tag byte + 1 value byte = 2; 200 costs 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(rotationTimeMins);
      }
      return size;
    }
    /// <summary>
    /// Copies the value even when it is 0, so a zero in other resets ours. A null argument leaves
    /// this instance unchanged.
    /// </summary>
    public void MergeFrom(BattleModeRotationConfig other) {
      if (other == null) {
        return;
      }
      rotationTimeMins = other.rotationTimeMins;
    }
    /// <summary>
    /// Only field 1 is kept; other fields are skipped. If field 1 is missing, the current value is
    /// left in place.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            rotationTimeMins = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
