/*
 * Implements protobuf.InstanceCreator and protobuf.IPolyMessageFieldReader for behaviour and
 * condition template types, and defines one message, ConditionalItemTemplate, which pairs an item
 * template string with a condition. Each creator class returns a new object of one concrete type
 * from NewInstance. Both field readers skip every field they are handed and mark it ignored, and
 * they report the base type they serve through GetAbstractionType. ConditionalItemTemplate writes,
 * sizes and reads its condition through a PolyMessageBuilder paired with
 * BehaviourConditionTemplateFieldReader.instance, so that message relies on the reader defined
 * here.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace snake.gameconfig.behaviours {
  #region Instance Creators
  /// <summary>
  /// Holds no state, so one creator can serve any number of calls. NewInstance returns object, so
  /// the caller must cast the result to _UnknownBehaviourConditionTemplate.
  /// </summary>
  public class _UnknownBehaviourConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new _UnknownBehaviourConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  /// <summary>
  /// Each call yields a new _UnknownBehaviourTemplate, so objects from separate calls never share
  /// fields.
  /// </summary>
  public class _UnknownBehaviourTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new _UnknownBehaviourTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class AndConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new AndConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class AttackEnemyTowerActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new AttackEnemyTowerActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class AttackEnemyWithMostEssenceActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new AttackEnemyWithMostEssenceActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class AvoidEnemyActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new AvoidEnemyActionTemplate(); }
  }
  #endregion

  /// <summary>
  /// The switch has only a default case, so the reader takes in no field of a condition template.
  /// For field number 7, ReadField returns an IPolyFieldValue for 7 with ignore set to true, and
  /// the stream has moved past that field's bytes.
  /// </summary>
  public class BehaviourConditionTemplateFieldReader : protobuf.IPolyMessageFieldReader {
    public protobuf.IPolyFieldValue ReadField(int fieldNumber, pb::CodedInputStream input) {
      var value = new protobuf.IPolyFieldValue(fieldNumber);
      switch (fieldNumber) {
        default: {
          // Skipping must happen before returning. Otherwise the caller's next ReadTag would land
          // inside this field's payload and misread it as a tag.
          input.SkipLastField();
          value.ignore = true;
          break;
        }
      }
      return value;
    }
    /// <summary>
    /// Reports BehaviourConditionTemplate as the type this reader handles. ConditionalItemTemplate
    /// pairs the reader with that same type in its PolyMessageBuilder.
    /// </summary>
    public System.Type GetAbstractionType() { return typeof(BehaviourConditionTemplate); }
    /// <summary>
    /// One shared reader is enough because the class keeps no fields. ConditionalItemTemplate
    /// passes this instance on every write, size and read.
    /// </summary>
    public static BehaviourConditionTemplateFieldReader instance = new BehaviourConditionTemplateFieldReader();
  }

  #region Instance Creators
  public class BehaviourStageConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new BehaviourStageConditionTemplate(); }
  }
  #endregion

  /// <summary>
  /// Same shape as the condition reader: every field number falls to default, its bytes are
  /// skipped, and the value comes back with ignore set.
  /// </summary>
  public class BehaviourTemplateFieldReader : protobuf.IPolyMessageFieldReader {
    public protobuf.IPolyFieldValue ReadField(int fieldNumber, pb::CodedInputStream input) {
      var value = new protobuf.IPolyFieldValue(fieldNumber);
      switch (fieldNumber) {
        default: {
          // Consumes the field's payload so the enclosing read loop stays aligned on the next tag.
          input.SkipLastField();
          value.ignore = true;
          break;
        }
      }
      return value;
    }
    /// <summary>
    /// Reports BehaviourTemplate as the base type this reader is for.
    /// </summary>
    public System.Type GetAbstractionType() { return typeof(BehaviourTemplate); }
    public static BehaviourTemplateFieldReader instance = new BehaviourTemplateFieldReader();
  }

  #region Instance Creators
  public class BossArcherBehaviourTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new BossArcherBehaviourTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class BossNinjaCatBehaviourTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new BossNinjaCatBehaviourTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class BossPandaBehaviourTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new BossPandaBehaviourTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class BossSamsaBehaviourTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new BossSamsaBehaviourTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class ClosestEnemyTowerIsWeakConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new ClosestEnemyTowerIsWeakConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class ConditionalActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new ConditionalActionTemplate(); }
  }
  #endregion

  #region Messages
  /// <summary>
  /// Encodes the item template string as field 1 and a BehaviourConditionTemplate as embedded
  /// message field 2. Each field is sent only when it is not null.
  /// </summary>
  public class ConditionalItemTemplate : pb::IMessage<ConditionalItemTemplate>, pb::IMessage, global::System.IEquatable<ConditionalItemTemplate>, pb::IDeepCloneable<ConditionalItemTemplate> {
    public string itemTemplate;
    /// <summary>
    /// May be null. WriteTo, CalculateSize and GetHashCode then leave it out, and the copy
    /// constructor and MergeFrom keep the target's own value instead of cloning.
    /// </summary>
    public BehaviourConditionTemplate conditionTemplate;

    public ConditionalItemTemplate() {
    }

    /// <summary>
    /// Strings are immutable, so assigning itemTemplate shares nothing that can change.
    /// conditionTemplate is cloned through protobuf.Cloner.Clone only when present. A null other
    /// throws NullReferenceException.
    /// </summary>
    public ConditionalItemTemplate(ConditionalItemTemplate other) : this() {
      itemTemplate = other.itemTemplate;
      if (other.conditionTemplate != null) {
        conditionTemplate = protobuf.Cloner.Clone(other.conditionTemplate);
      }
    }

    public ConditionalItemTemplate Clone() {
      return new ConditionalItemTemplate(this);
    }

    public object CloneMessage() {
      return new ConditionalItemTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ConditionalItemTemplate);
    }

    /// <summary>
    /// Compares itemTemplate and then conditionTemplate through protobuf.Comparator, stopping at
    /// the first mismatch.
    /// </summary>
    public bool Equals(ConditionalItemTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(itemTemplate, other.itemTemplate)) return false;
      if (!protobuf.Comparator.Equals(conditionTemplate, other.conditionTemplate)) return false;
      return true;
    }

    /// <summary>
    /// Starts from 1 and XORs in only the fields that are set. An empty or null itemTemplate and a
    /// null condition both leave the hash at 1, so a fresh ConditionalItemTemplate hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (itemTemplate != null && itemTemplate.Length != 0) hash ^= itemTemplate.GetHashCode();
      if (conditionTemplate != null) hash ^= conditionTemplate.GetHashCode();
      return hash;
    }

    /// <summary>
    /// itemTemplate is written even when empty, as long as it is not null. The condition goes out
    /// as length-delimited field 2, wrapped in a PolyMessageBuilder with the condition field
    /// reader.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (itemTemplate != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(itemTemplate);
      }
      if (conditionTemplate != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(conditionTemplate, BehaviourConditionTemplateFieldReader.instance));
      }
    }

    /// <summary>
    /// Mirrors WriteTo branch for branch and builds its own PolyMessageBuilder for the condition.
    /// ComputeMessageSize includes the length prefix. Both field numbers are below 16, so each tag
    /// costs the 1 added here. For itemTemplate "ab" and no condition, the result is 1 + (1 + 2) =
    /// 4.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (itemTemplate != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(itemTemplate);
      }
      if (conditionTemplate != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(conditionTemplate, BehaviourConditionTemplateFieldReader.instance));
      }
      return size;
    }

    /// <summary>
    /// Overwrites itemTemplate with other's value, even null. conditionTemplate is replaced with a
    /// clone only when other has one, so merging from an item with no condition keeps the current
    /// condition.
    /// </summary>
    public void MergeFrom(ConditionalItemTemplate other) {
      if (other == null) {
        return;
      }
      itemTemplate = other.itemTemplate;
      if (other.conditionTemplate != null) {
        conditionTemplate = protobuf.Cloner.Clone(other.conditionTemplate);
      }
    }

    /// <summary>
    /// Loops until ReadTag returns 0. A later occurrence of a field replaces an earlier one, and
    /// unknown field numbers are skipped.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            itemTemplate = input.ReadString();
            break;
          }
          case 2: {
            // Each occurrence of field 2 gets a new builder with the condition field reader.
            // ReadMessage fills it from the length-delimited payload, and GetMessage's result then
            // replaces conditionTemplate outright rather than merging into it.
            var builder = new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(BehaviourConditionTemplateFieldReader.instance);
            input.ReadMessage(builder);
            conditionTemplate = builder.GetMessage();
            break;
          }
        }
      }
    }
  }
  #endregion

  #region Instance Creators
  public class CurrentPathFinalLocationIsNotNearbyConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new CurrentPathFinalLocationIsNotNearbyConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class DashActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new DashActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  /// <summary>
  /// Stateless like every creator here: NewInstance returns a new DelayBehaviour each time and
  /// keeps no reference to it.
  /// </summary>
  public class DelayBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new DelayBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class EnemyTeamHasWinningAmountOfEssenceConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new EnemyTeamHasWinningAmountOfEssenceConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class FindPathToClosestItemActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new FindPathToClosestItemActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class FindPathToEnemyActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new FindPathToEnemyActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class FindPathToHeroRespawnActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new FindPathToHeroRespawnActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class FindPathToItemActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new FindPathToItemActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class FindRandomPathActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new FindRandomPathActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  /// <summary>
  /// The result is typed as object, so a cast to FreeSpaceChecker is needed before use.
  /// </summary>
  public class FreeSpaceCheckerCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new FreeSpaceChecker(); }
  }
  #endregion

  #region Instance Creators
  public class HeroHasLowHealthConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new HeroHasLowHealthConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class IdleCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new Idle(); }
  }
  #endregion

  #region Instance Creators
  public class InverterBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new InverterBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class IsClosestEnemyWeakerConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new IsClosestEnemyWeakerConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class IsCollidableNearCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new IsCollidableNear(); }
  }
  #endregion

  #region Instance Creators
  public class IsCurrentDirectionFreeCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new IsCurrentDirectionFree(); }
  }
  #endregion

  #region Instance Creators
  public class IsEnemyNearConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new IsEnemyNearConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class IsEnemyTowerNearbyConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new IsEnemyTowerNearbyConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class IsSnakeSpellActiveConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new IsSnakeSpellActiveConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class IsTargetReachedCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new IsTargetReached(); }
  }
  #endregion

  #region Instance Creators
  public class MobaNpcActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new MobaNpcActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class MoveAwayActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new MoveAwayActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class MoveToHealingAreaActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new MoveToHealingAreaActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  /// <summary>
  /// Each call builds a separate NotConditionTemplate, so changing one returned object leaves
  /// objects from other calls untouched.
  /// </summary>
  public class NotConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new NotConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class OrConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new OrConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class OwnTeamHasWinningAmountOfEssenceConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new OwnTeamHasWinningAmountOfEssenceConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class PlayerSimulatorActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new PlayerSimulatorActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class RandomBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new RandomBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class RandomSelectorBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new RandomSelectorBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class SelectionBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SelectionBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class SequencialAlwaysBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SequencialAlwaysBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class SequencialUntilFailureBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SequencialUntilFailureBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class ShouldDashConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new ShouldDashConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class SnakeDizzyConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SnakeDizzyConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class SnakeHasRecentlyCollidedConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SnakeHasRecentlyCollidedConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class SnakeLengthIsLessThanConditionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new SnakeLengthIsLessThanConditionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class StationaryActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new StationaryActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  /// <summary>
  /// A single TimerBehaviourCreator can be reused across calls, since it holds nothing between
  /// them.
  /// </summary>
  public class TimerBehaviourCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new TimerBehaviour(); }
  }
  #endregion

  #region Instance Creators
  public class TurnToCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new TurnTo(); }
  }
  #endregion

  #region Instance Creators
  public class TurnWhenHeroCollisionActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new TurnWhenHeroCollisionActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class TurnWhenStaticCollisionActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new TurnWhenStaticCollisionActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  public class UseSpellAgainstEnemyActionTemplateCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new UseSpellAgainstEnemyActionTemplate(); }
  }
  #endregion

  #region Instance Creators
  /// <summary>
  /// NewInstance only constructs a WalkRandomly through its parameterless constructor. Any further
  /// setup of the object falls to the caller.
  /// </summary>
  public class WalkRandomlyCreator : protobuf.InstanceCreator {
    public object NewInstance() { return new WalkRandomly(); }
  }
  #endregion

}
