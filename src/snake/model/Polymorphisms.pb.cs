/*
 * Defines behaviour-tree nodes together with their protobuf wire form. Each concrete node
 * implements Behave to act on the battle through the context and a ReActor, and returns a
 * BehaviourReturnCode. The conditional and random-selector nodes hold child conditions or
 * behaviours and hand control to them. The abstract bases carry the shared firstTime flag as field
 * 1. They also size a polymorphic envelope: a type number under tag 999999 and the
 * length-delimited body under tag 999998. Copy constructors deep-clone templates and children;
 * MergeFrom merges templates but replaces or appends children.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model {
  #region Messages
  
  /// <summary>
  /// Turns the snake to a fixed direction read from its config template.
  /// </summary>
  public class TurnToActionTO : BehaviourTO, pb::IMessage<TurnToActionTO> {
    public snake.gameconfig.behaviours.TurnTo template;
    
    public TurnToActionTO() {
    }
    
    public TurnToActionTO(TurnToActionTO other) : this() {
      this.firstTime = other.firstTime;
      
      if (other.template != null) {
        template = global::protobuf.Cloner.Clone(other.template);
      } else {
        template = null;
      }
    }
    
    /// <summary>
    /// Adds a turning point on every call without checking the way ahead and always reports
    /// Success. The template must be set, or reading its direction throws.
    /// </summary>
    public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      snake.gameconfig.Direction direction = template.direction;
      context.battleProcessContext.repositoryFactory.snakeService.AddTurningPoint(context.snake, direction);
      return BehaviourReturnCode.Success;
    }
    
    public TurnToActionTO Clone() {
      return new TurnToActionTO(this);
    }
    
    public override object CloneMessage() {
      return this.Clone();
    }
    
    public override bool Equals(object other) {
      return Equals(other as TurnToActionTO);
    }
    
    public bool Equals(TurnToActionTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      // Two messages are equal when firstTime matches and the templates compare equal through the
      // shared comparator.
      if (firstTime != other.firstTime) return false;
      if (!global::protobuf.Comparator.Equals(template, other.template)) return false;
      return true;
    }
    
    /// <summary>
    /// The hash starts at 1 and mixes in firstTime only when it is false, the same case in which it
    /// is written to the wire.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (!firstTime) hash ^= firstTime.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }
    
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (template != null) {
        // The bytes 162, 6 are the varint of (100 << 3) | 2, the length-delimited tag for field
        // 100 that ReadFrom handles.
        output.WriteRawTag(162, 6);
        output.WriteMessage(template);
      }
    }
    
    public override int CalculateSubMessageSize() {
      int subSize = 0;
      if (template != null) {
        // Two bytes for that tag plus the template's length-prefixed size.
        subSize += 2 + pb::CodedOutputStream.ComputeMessageSize(template);
      }
      return subSize;
    }
    
    public void MergeFrom(TurnToActionTO other) {
      if (other == null) {
        return;
      }
      // firstTime is always overwritten, even with the default. Template contents are merged into
      // the existing instance, which is created first if needed.
      firstTime = other.firstTime;
      
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.TurnTo();
        }
        template.MergeFrom(other.template);
      }
    }
    
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // A zero tag ends the loop. Field numbers not listed are skipped, so extra fields do not
      // stop the read.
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
          // Reuses an existing template, so repeated field-100 entries merge into one instance.
          if (template == null) {
            template = new snake.gameconfig.behaviours.TurnTo();
          }
          input.ReadMessage(template);
          break;
        }
      }
      }
    }
  }
  
  /// <summary>
  /// Wanders the snake on a timer. At a fixed tick interval it turns to a randomly chosen free
  /// direction; between turns it turns early whenever the box ahead is blocked.
  /// </summary>
  public class WalkRandomlyTO : BehaviourTO, pb::IMessage<WalkRandomlyTO> {
    /// <summary>
    /// These collision filters are refreshed from the repository factory at the start of every
    /// Behave call. IsDirectionAvailable reads them, so it relies on Behave having set them first.
    /// </summary>
    private FirstCollidablePredicate staticFirstCollisionPredicate;
    private FirstNGCollidablePredicate dynamicFirstCollisionPredicate;
    private FirstNonItemNGCollidablePredicate dynamicFirstNonItemCollisionPredicate;
    public snake.gameconfig.behaviours.WalkRandomly template;
    /// <summary>
    /// Tick of the last direction change, written as field 102. Zero marks a walker that has not
    /// yet run.
    /// </summary>
    public int lastChangeDirectionTick;

    public WalkRandomlyTO() {
    }
    
    /// <summary>
    /// Copies the flag and the tick and deep-clones the template. The cached predicates are not
    /// copied; the next Behave call fills them.
    /// </summary>
    public WalkRandomlyTO(WalkRandomlyTO other) : this() {
      this.firstTime = other.firstTime;
      
      if (other.template != null) {
        template = global::protobuf.Cloner.Clone(other.template);
      } else {
        template = null;
      }
      this.lastChangeDirectionTick = other.lastChangeDirectionTick;
    }

    public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      int tickNum = context.battleProcessContext.progress.tickNum;
      // This local shadows the inherited firstTime field and depends only on the stored tick.
      bool firstTime = this.lastChangeDirectionTick == 0;

      staticFirstCollisionPredicate = context.battleProcessContext.repositoryFactory.firstCollidablePredicate;
      dynamicFirstCollisionPredicate = context.battleProcessContext.repositoryFactory.firstNGCollidablePredicate;
      dynamicFirstNonItemCollisionPredicate = context.battleProcessContext.repositoryFactory.firstNonItemNGCollidablePredicate;
      
      if (firstTime) {
        lastChangeDirectionTick = tickNum;
      }

      // The timer uses an equality test. With an interval of 30 and a first call at tick 100, the
      // timed turn fires at tick 130. An early turn further down restarts the count from its own
      // tick.
      if (lastChangeDirectionTick + template.intervalToChangeDiraction == tickNum) {
        lastChangeDirectionTick = tickNum; 
        snake.gameconfig.Direction direction = GetAvailableDirectionToTurn(context);
        reactor.ChangeDirection(context.snake, direction);
      } else {
        // A stopped snake is set moving again and its leader's collided flag is cleared before the
        // way ahead is checked.
        if (context.snake.isStopped) {
          context.snake.isStopped = false;
          HeroTO heroSnakeLeader = context.snake.GetSnakeLeader();
          heroSnakeLeader.behaviourState.isCollided = false;
        }
        if (!IsDirectionAvailable(context.snake.facing, context)) {
          lastChangeDirectionTick = tickNum;
          snake.gameconfig.Direction direction = GetAvailableDirectionToTurn(context);
          reactor.ChangeDirection(context.snake, direction);
        }
      }

      return BehaviourReturnCode.Success;
    }
    
    /// <summary>
    /// Takes a random direction and tries it and the next three clockwise. For example, if the
    /// random pick is North and North is blocked, the next try is East, which is returned if free.
    /// If all four are blocked, the fourth rotation brings it back to the random start, which is
    /// returned anyway.
    /// </summary>
    private snake.gameconfig.Direction GetAvailableDirectionToTurn(BehaviourContext context) {
      snake.gameconfig.Direction newDirection = context.battleProcessContext.repositoryFactory.directionService.GetRandomDirectionFromCurrent(context.snake.facing, context.battleProcessContext.repositoryFactory.randomNumberGenerator, context.battleProcessContext);
      for (int i = 0; i < 4; i++) {
        if (IsDirectionAvailable(newDirection, context)) {
          break;
        }
        newDirection = GetNextDirection(newDirection);
      }

      return newDirection;
    }
    
    private bool IsDirectionAvailable(snake.gameconfig.Direction direction, BehaviourContext context) {
      // The box the leader would cover moving that way. The direction is free only if that box
      // hits nothing in the attack-blocking, non-movable and static repositories, each tested with
      // its own predicate.
      BoundingBoxTO possibleMoveBoundingBox = context.battleProcessContext.repositoryFactory.snakeService.GetSnakeLeaderDirectionBoundingBox(context.snake, direction);
      common.NGQuadTreeItem attackBlockingCollision = context.battleProcessContext.attackBlockingCollisionRepository.FindFirstCollision(possibleMoveBoundingBox, dynamicFirstCollisionPredicate);
      common.NGQuadTreeItem nonMovableCollision = context.battleProcessContext.nonMovableCollisionRepository.FindFirstCollision(possibleMoveBoundingBox, dynamicFirstNonItemCollisionPredicate);
      Collidable staticCollidable = context.battleProcessContext.tickConstants.staticCollisionRepository.FindFirstCollision(possibleMoveBoundingBox, staticFirstCollisionPredicate);
      return attackBlockingCollision == null && nonMovableCollision == null && staticCollidable == null;
    }
    
    /// <summary>
    /// Clockwise order is East, South, West, North. Any other value maps to East.
    /// </summary>
    private snake.gameconfig.Direction GetNextDirection(snake.gameconfig.Direction dir) {
      switch (dir) {
        case snake.gameconfig.Direction.East:
          return snake.gameconfig.Direction.South;
        case snake.gameconfig.Direction.South:
          return snake.gameconfig.Direction.West;
        case snake.gameconfig.Direction.West:
          return snake.gameconfig.Direction.North;
        case snake.gameconfig.Direction.North:
          return snake.gameconfig.Direction.East;
        default: 
          return snake.gameconfig.Direction.East;
      }
    }

    public WalkRandomlyTO Clone() {
      return new WalkRandomlyTO(this);
    }
    
    public override object CloneMessage() {
      return this.Clone();
    }
    
    public override bool Equals(object other) {
      return Equals(other as WalkRandomlyTO);
    }
    
    public bool Equals(WalkRandomlyTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      // Equal only if the flag, the template and the last change tick all match.
      if (firstTime != other.firstTime) return false;
      if (!global::protobuf.Comparator.Equals(template, other.template)) return false;
      if (lastChangeDirectionTick != other.lastChangeDirectionTick) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      if (!firstTime) hash ^= firstTime.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      // A zero tick is left out of the hash, just as it is left off the wire.
      if (lastChangeDirectionTick != 0) hash ^= lastChangeDirectionTick.GetHashCode();
      return hash;
    }
    
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (template != null) {
        // The bytes 170, 6 tag field 101 as length-delimited. The bytes 176, 6 below tag field 102
        // as a varint, matching the cases in ReadFrom.
        output.WriteRawTag(170, 6);
        output.WriteMessage(template);
      }
      if (lastChangeDirectionTick != 0) {
        output.WriteRawTag(176, 6);
        output.WriteInt32(lastChangeDirectionTick);
      }
    }
    
    public override int CalculateSubMessageSize() {
      int subSize = 0;
      if (template != null) {
        subSize += 2 + pb::CodedOutputStream.ComputeMessageSize(template);
      }
      if (lastChangeDirectionTick != 0) {
        // Two tag bytes plus the varint size of the tick. A negative int32 takes ten bytes under
        // protobuf varint rules.
        subSize += 2 + pb::CodedOutputStream.ComputeInt32Size(lastChangeDirectionTick);
      }
      return subSize;
    }
    
    public void MergeFrom(WalkRandomlyTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.WalkRandomly();
        }
        template.MergeFrom(other.template);
      }
      // The tick is always copied, including zero, unlike the template, which is merged.
      lastChangeDirectionTick = other.lastChangeDirectionTick;
    }
    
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
        case 101: {
          if (template == null) {
            template = new snake.gameconfig.behaviours.WalkRandomly();
          }
          input.ReadMessage(template);
          break;
        }
        case 102: {
          lastChangeDirectionTick = input.ReadInt32();
          break;
        }
      }
      }
    }
  }
  
  #endregion
  
  #region AbstractMessages
  public abstract partial class BehaviourConditionTO : protobuf.IPolyMessage, pb::IMessage {
    
    #region Abstract
    /// <summary>
    /// Answered against the current context. ConditionalActionTO checks it before running its
    /// child.
    /// </summary>
    public abstract bool ConditionIsMet(BehaviourContext context);

    #endregion
    
    public abstract void ReadFrom(pb::CodedInputStream input);
    public abstract void WriteSubMessageTo(pb::CodedOutputStream output);
    public abstract int CalculateSubMessageSize();
    public abstract object CloneMessage();
    
    /// <summary>
    /// Holds the type number and raw bytes for a condition subtype that has no concrete class here.
    /// </summary>
    public static BehaviourConditionTO UnknownInstance(int polyTypeNumber, byte[] data) {
      var result = new _UnknownBehaviourConditionTO();
      result._inheritanceType = polyTypeNumber;
      result._inheritanceBytes = data;
      return result;
    }

    
    /// <summary>
    /// Conditions have no shared fields, so every field number is rejected with false.
    /// </summary>
    public bool SetAbstractMessageField(int fieldNumber, object value) {
      switch (fieldNumber) {
      }
      return false;
    }
    
    public void WriteTo(pb::CodedOutputStream output) {
      WriteAbstractMessageTo(output);
      WriteSubMessageTo(output);
    }
    
    public void WriteAbstractMessageTo(pb::CodedOutputStream output) {
    }
    
    public int CalculateSize() {
      int size = CalculateAbstractMessageSize();
      size += CalculateSubMessageSize();
      return size;
    }
    
    public int CalculateAbstractMessageSize() {
      int size = 0;
      return size;
    }
    
    /// <summary>
    /// An unknown instance reports its stored number. A known one looks up its runtime type in the
    /// polymorphism registry.
    /// </summary>
    public int GetInheritanceType() {
      if (this is _UnknownBehaviourConditionTO) {
        return ((_UnknownBehaviourConditionTO) this)._inheritanceType;
      }
      
      return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
    }
    
    /// <summary>
    /// Sums the type tag and number, the body tag, the body's length prefix and body, and the
    /// shared fields. Tag 999999 shifted left by three needs four varint bytes. So type number 5
    /// with a 10-byte body gives 4 + 1 + 4 + 1 + 10 + 0 = 20.
    /// </summary>
    public virtual int CalculateTotalPolySize() {
      int polySize = 0;
      int polyTypeNum = GetInheritanceType();
      
      polySize += pb::CodedOutputStream.ComputeTagSize(999999) + pb::CodedOutputStream.ComputeInt32Size(polyTypeNum);
      polySize += pb::CodedOutputStream.ComputeTagSize(999998);
      var subSize = CalculateSubMessageSize();
      polySize += pb::CodedOutputStream.ComputeInt32Size(subSize) + subSize;
      polySize += CalculateAbstractMessageSize();
      return polySize;
    }
    
  }
  
  public abstract partial class BehaviourTO : protobuf.IPolyMessage, pb::IMessage {
    public static string BEHAVIOR_TREE_LOG_CHANNEL = "Behaviour Tree";
    /// <summary>
    /// Defaults to true, and only a false value is written as field 1. A node read back without
    /// field 1 therefore stays true.
    /// </summary>
    public bool firstTime = true;
    
    #region Abstract
    public abstract BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor);
        
    #endregion
    
    public abstract void ReadFrom(pb::CodedInputStream input);
    public abstract void WriteSubMessageTo(pb::CodedOutputStream output);
    public abstract int CalculateSubMessageSize();
    public abstract object CloneMessage();
    
    public static BehaviourTO UnknownInstance(int polyTypeNumber, byte[] data) {
      var result = new _UnknownBehaviourTO();
      result._inheritanceType = polyTypeNumber;
      result._inheritanceBytes = data;
      return result;
    }
    
    /// <summary>
    /// Start marks the node as entered and reports Running. End resets the flag for the next entry
    /// and passes the given code through.
    /// </summary>
    protected virtual BehaviourReturnCode Start(BehaviourContext context) {
      this.firstTime = false;
      return BehaviourReturnCode.Running;
    }
    
    protected virtual BehaviourReturnCode End(BehaviourReturnCode endCode) {
      this.firstTime = true;
      return endCode;
    }

    
    /// <summary>
    /// Field 1 is the only shared field. Its value is cast to bool, and any other number is
    /// rejected.
    /// </summary>
    public bool SetAbstractMessageField(int fieldNumber, object value) {
      switch (fieldNumber) {
        case 1: {
          this.firstTime = (bool) value;
          return true;
        }
      }
      return false;
    }
    
    public void WriteTo(pb::CodedOutputStream output) {
      WriteAbstractMessageTo(output);
      WriteSubMessageTo(output);
    }
    
    public void WriteAbstractMessageTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 as a varint, so a false flag costs two bytes, as
      // CalculateAbstractMessageSize counts.
      if (!firstTime) {
        output.WriteRawTag(8);
        output.WriteBool(firstTime);
      }
    }
    
    public int CalculateSize() {
      int size = CalculateAbstractMessageSize();
      size += CalculateSubMessageSize();
      return size;
    }
    
    public int CalculateAbstractMessageSize() {
      int size = 0;
      if (!firstTime) {
        size += 1 + 1;
      }
      return size;
    }
    
    public int GetInheritanceType() {
      if (this is _UnknownBehaviourTO) {
        return ((_UnknownBehaviourTO) this)._inheritanceType;
      }
      
      return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
    }
    
    /// <summary>
    /// Uses the same envelope as conditions. With firstTime false, the shared part adds two bytes,
    /// so type number 5 with a 10-byte body totals 22.
    /// </summary>
    public virtual int CalculateTotalPolySize() {
      int polySize = 0;
      int polyTypeNum = GetInheritanceType();
      
      polySize += pb::CodedOutputStream.ComputeTagSize(999999) + pb::CodedOutputStream.ComputeInt32Size(polyTypeNum);
      polySize += pb::CodedOutputStream.ComputeTagSize(999998);
      var subSize = CalculateSubMessageSize();
      polySize += pb::CodedOutputStream.ComputeInt32Size(subSize) + subSize;
      polySize += CalculateAbstractMessageSize();
      return polySize;
    }
    
  }
  #endregion
  
  #region AbstractSubMessages
  /// <summary>
  /// Runs its child behaviour only while its condition holds. Otherwise it reports Failure without
  /// touching the child.
  /// </summary>
  public class ConditionalActionTO : BehaviourTO, pb::IMessage<ConditionalActionTO> {
    public BehaviourConditionTO condition;
    public BehaviourTO behaviour;
    public ConditionalActionTO() {
    }
    
    /// <summary>
    /// Deep-clones both the condition and the child behaviour, so the copy shares no node with the
    /// source.
    /// </summary>
    public ConditionalActionTO(ConditionalActionTO other) : this() {
      this.firstTime = other.firstTime;
      
      if (other.condition != null) {
        condition = global::protobuf.Cloner.Clone(other.condition);
      } else {
        condition = null;
      }
      
      if (other.behaviour != null) {
        behaviour = global::protobuf.Cloner.Clone(other.behaviour);
      } else {
        behaviour = null;
      }
    }
    
    /// <summary>
    /// Whatever code the child returns is passed through unchanged. Both the condition and the
    /// behaviour must be set.
    /// </summary>
    public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
            if (!condition.ConditionIsMet(context)) {
        return BehaviourReturnCode.Failure;
      }
      
      return behaviour.Behave(context, reactor);
    }
    
    public ConditionalActionTO Clone() {
      return new ConditionalActionTO(this);
    }
    
    public override object CloneMessage() {
      return this.Clone();
    }
    
    public override bool Equals(object other) {
      return Equals(other as ConditionalActionTO);
    }
    
    public bool Equals(ConditionalActionTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      if (!global::protobuf.Comparator.Equals(condition, other.condition)) return false;
      if (!global::protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      if (!firstTime) hash ^= firstTime.GetHashCode();
      if (condition != null) hash ^= condition.GetHashCode();
      if (behaviour != null) hash ^= behaviour.GetHashCode();
      return hash;
    }
    
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (condition != null) {
        output.WriteRawTag(162, 6);
        // Children are wrapped in PolyMessageBuilder with their type's field reader, so each is
        // written in the polymorphic envelope rather than as a plain message.
        output.WriteMessage(new global::protobuf.PolyMessageBuilder<BehaviourConditionTO>(condition, BehaviourConditionTOFieldReader.instance));
      }
      if (behaviour != null) {
        output.WriteRawTag(170, 6);
        output.WriteMessage(new global::protobuf.PolyMessageBuilder<BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
      }
    }
    
    public override int CalculateSubMessageSize() {
      int subSize = 0;
      if (condition != null) {
        // Sizing wraps children the same way as writing does, so the length prefixes agree with
        // the bytes written.
        subSize += 2 + pb::CodedOutputStream.ComputeMessageSize(new global::protobuf.PolyMessageBuilder<BehaviourConditionTO>(condition, BehaviourConditionTOFieldReader.instance));
      }
      if (behaviour != null) {
        subSize += 2 + pb::CodedOutputStream.ComputeMessageSize(new global::protobuf.PolyMessageBuilder<BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
      }
      return subSize;
    }
    
    public void MergeFrom(ConditionalActionTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      
      if (other.condition != null) {
        // Unlike template merges, condition and behaviour are replaced by clones of the other
        // node's values. A null in the other node leaves the current value in place.
        condition = global::protobuf.Cloner.Clone(other.condition);
      }
      if (other.behaviour != null) {
        behaviour = global::protobuf.Cloner.Clone(other.behaviour);
      }
    }
    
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
          // The builder decodes the envelope and hands back the condition object it built, which
          // replaces any earlier value.
          var builder = new global::protobuf.PolyMessageBuilder<BehaviourConditionTO>(BehaviourConditionTOFieldReader.instance);
          input.ReadMessage(builder);
          condition = builder.GetMessage();
          break;
        }
        case 101: {
          var builder = new global::protobuf.PolyMessageBuilder<BehaviourTO>(BehaviourTOFieldReader.instance);
          input.ReadMessage(builder);
          behaviour = builder.GetMessage();
          break;
        }
      }
      }
    }
  }
  
  /// <summary>
  /// Picks one child behaviour at random on each call and returns that child's result.
  /// </summary>
  public class RandomSelectorBehaviourTO : BehaviourTO, pb::IMessage<RandomSelectorBehaviourTO> {
    public snake.gameconfig.behaviours.RandomSelectorBehaviour template;
    /// <summary>
    /// Lets RandomBehave run a chosen child by index through a callback, without holding the
    /// context itself.
    /// </summary>
    public delegate BehaviourReturnCode NestedBehave(int index);
    
    public scg::List<BehaviourTO> behaviour = new scg::List<BehaviourTO>();
    /// <summary>
    /// A shared static descriptor for repeated field 101. Each child is length-delimited and
    /// encoded through the polymorphic codec for BehaviourTO.
    /// </summary>
    public static global::protobuf.FieldMeta<BehaviourTO> behaviourMeta = new global::protobuf.FieldMeta<BehaviourTO>(false, 101, pb::WireFormat.WireType.LengthDelimited, new global::protobuf.PolyMessageClassCodec<BehaviourTO>(BehaviourTOFieldReader.instance));
    public RandomSelectorBehaviourTO() {
    }
    
    public RandomSelectorBehaviourTO(RandomSelectorBehaviourTO other) : this() {
      this.firstTime = other.firstTime;
      
      this.behaviour = global::protobuf.Cloner.Clone(other.behaviour);
      if (other.template != null) {
        template = global::protobuf.Cloner.Clone(other.template);
      } else {
        template = null;
      }
    }
    
    public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
     // The lambda captures the context and reactor, so the selected child runs against the same
     // battle state.
     return RandomBehave(context.battleProcessContext.progress, context.battleProcessContext.repositoryFactory.randomNumberGenerator, (index) => behaviour[index].Behave(context, reactor));
    }
    


    public BehaviourReturnCode RandomBehave(BattleOngoingTO progress, RandomNumberGenerator randomNumberGenerator, NestedBehave nestedBehave) {
      try {
        // The index comes from the battle's generator over the range 0 to the child count, with
        // the progress passed along. For example, with three children, an index of 2 runs the
        // third.
        var selectedIndex = randomNumberGenerator.GetInRangeWithRecord(progress, 0, behaviour.Count);
        switch (nestedBehave.Invoke(selectedIndex)) {
          case BehaviourReturnCode.Failure:
            return BehaviourReturnCode.Failure;
          case BehaviourReturnCode.Success:
            return BehaviourReturnCode.Success;
          case BehaviourReturnCode.Running:
            return BehaviourReturnCode.Running;
          default:
            return BehaviourReturnCode.Failure;
        }
      } catch (System.Exception) {
        return BehaviourReturnCode.Failure;
      }
    }

    public RandomSelectorBehaviourTO Clone() {
      return new RandomSelectorBehaviourTO(this);
    }
    
    public override object CloneMessage() {
      return this.Clone();
    }
    
    public override bool Equals(object other) {
      return Equals(other as RandomSelectorBehaviourTO);
    }
    
    public bool Equals(RandomSelectorBehaviourTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      if(!global::protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      if (!global::protobuf.Comparator.Equals(template, other.template)) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      if (!firstTime) hash ^= firstTime.GetHashCode();
      // The list's hash is mixed in even when the list is empty.
      hash ^= behaviour.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }
    
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // FieldCodec writes each child under field 101. The template follows under field 102, whose
      // length-delimited tag is 178, 6.
      global::protobuf.FieldCodec.WriteTo<BehaviourTO>(output, behaviourMeta, behaviour);
      if (template != null) {
        output.WriteRawTag(178, 6);
        output.WriteMessage(template);
      }
    }
    
    public override int CalculateSubMessageSize() {
      int subSize = 0;
      subSize += global::protobuf.FieldCodec.CalculateSize<BehaviourTO>(behaviourMeta, behaviour);
      if (template != null) {
        subSize += 2 + pb::CodedOutputStream.ComputeMessageSize(template);
      }
      return subSize;
    }
    
    public void MergeFrom(RandomSelectorBehaviourTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      
      // Appends the other node's child objects themselves, not clones, so both lists then hold the
      // same nodes.
      behaviour.AddRange(other.behaviour);
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.RandomSelectorBehaviour();
        }
        template.MergeFrom(other.template);
      }
    }
    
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
        case 101: {
          // Each occurrence of field 101 appends one child, keeping the order in which they were
          // read.
          global::protobuf.FieldCodec.ReadInto<BehaviourTO>(input, behaviourMeta, delegate (BehaviourTO v) { behaviour.Add(v); });
          break;
        }
        case 102: {
          if (template == null) {
            template = new snake.gameconfig.behaviours.RandomSelectorBehaviour();
          }
          input.ReadMessage(template);
          break;
        }
      }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
