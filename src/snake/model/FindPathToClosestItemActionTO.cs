/*
 * Behaviour-tree action that steers the snake toward the nearest item among a configured list of
 * candidate item types. Each ConditionalItemTO names an item template and an optional condition.
 * Behave keeps the enabled candidates, asks the battle progress for the closest item of each type,
 * and then picks the nearest of those positions. The chosen point becomes the new path target
 * through the snake service. The action fails when no item is found or the path update is refused.
 * The candidate list is serialized as repeated field 101, next to the template at field 100 and
 * the inherited firstTime at field 1.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.gameconfig.items;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using System.Collections.Generic;
using snake.model.items;

namespace snake.model {

public class FindPathToClosestItemActionTO : BehaviourTO, IMessage<FindPathToClosestItemActionTO>, IMessage, System.IEquatable<FindPathToClosestItemActionTO>, IDeepCloneable<FindPathToClosestItemActionTO> {
  #region Properties
  public FindPathToClosestItemActionTemplate template;
  /// <summary>
  /// Shared codec description for the candidate list: field 101, length-delimited, with each
  /// element built by a ConditionalItemTO factory. WriteSubMessageTo, CalculateSubMessageSize and
  /// ReadFrom all rely on it.
  /// </summary>
  public static protobuf.FieldMeta<ConditionalItemTO> conditionalItemsMeta = new protobuf.FieldMeta<ConditionalItemTO>(false, 101, WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<ConditionalItemTO>(new protobuf.MessageClassCodec<ConditionalItemTO>.Factory(() => { return new ConditionalItemTO(); })));
  /// <summary>
  /// Holds the candidates in configuration order. It starts empty rather than null, so ReadFrom and
  /// MergeFrom can append to it directly.
  /// </summary>
  public List<ConditionalItemTO> conditionalItems = new List<ConditionalItemTO>();
  #endregion
  
  #region Constructors

  public FindPathToClosestItemActionTO() {
    
  }

  /// <summary>
  /// Deep copy: both the template and the candidate list go through the cloner, so the copy's list
  /// is not the source's list object.
  /// </summary>
  public FindPathToClosestItemActionTO(FindPathToClosestItemActionTO other) : this() {
    firstTime = other.firstTime;
    if (other.template != null) {
      template = protobuf.Cloner.Clone<FindPathToClosestItemActionTemplate>(other.template);
    }
    else {
      template = null;
    }
    conditionalItems = protobuf.Cloner.Clone<ConditionalItemTO>(other.conditionalItems);
  }
  #endregion 

  #region State Update methods
  /// <summary>
  /// Works in two passes. First it collects one position per enabled item type, keyed by item
  /// template id; then it chooses the position nearest the snake. Example: with candidate A (no
  /// condition) and candidate B (condition false), only A is looked up. If the map holds no A item,
  /// positions stays empty and the result is Failure.
  /// </summary>
  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {

    Dictionary<string, LongPosition> positions = new Dictionary<string, LongPosition>();
    for(int i = 0; i < conditionalItems.Count; i++) {
      ConditionalItemTO conditionalItem = conditionalItems[i];
      // A candidate without a condition counts as always enabled.
      if(conditionalItem.condition == null || conditionalItem.condition.ConditionIsMet(context)) {
        LongPosition pos = calculatePositionForItem(context, conditionalItem.itemTemplate);
        if(pos != null) {
          // Two enabled candidates that share the same item template id resolve to the same
          // position, so the later one simply overwrites the earlier entry.
          positions[conditionalItem.itemTemplate] = pos;
        }
      }
    }

    if(positions.Count == 0) {
      return BehaviourReturnCode.Failure;
    }
      
    LongPosition position = getClosestPosition(context, new List<LongPosition>(positions.Values));
    // The nearest position is passed on as the path goal; a refused update turns the whole action
    // into Failure.
    bool ok = context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(
      context.battleProcessContext, context.snake, position
    );
    if(!ok) {
      return BehaviourReturnCode.Failure;
    }

    return BehaviourReturnCode.Success; 
  }

  /// <summary>
  /// Returns the position of the nearest item of the given template, as found by the battle
  /// progress, or null when no item of that type exists.
  /// </summary>
  private LongPosition calculatePositionForItem(BehaviourContext context, string itemTemplate) {
    ItemTO item = context.battleProcessContext.progress.GetClosestItem(itemTemplate, context.snake.snakePosition);
    if(item == null) {
      return null; //we did not find this item type
    }

    LongPosition position = item.position; 
    return position;
  }

  /// <summary>
  /// Linear scan with a strict comparison, so when two positions are equally close the first one
  /// seen is kept. It returns null only for an empty list, which Behave rules out beforehand.
  /// </summary>
  private LongPosition getClosestPosition(BehaviourContext context, List<LongPosition> distances) {
    LongPosition closestPosition = null;
    long closestDistance = long.MaxValue;
    for(int i = 0; i < distances.Count; i++) {
      LongPosition enemy = distances[i];
      long dist = LongPosition.Distance(context.snake.snakePosition, enemy);
      if(dist < closestDistance) {
        closestDistance = dist;
        closestPosition = enemy;
      }
    }
    return closestPosition;
  }
  #endregion

  #region Message methods

  public FindPathToClosestItemActionTO Clone() {
    return new FindPathToClosestItemActionTO(this);
  }

  public override object CloneMessage() {
    return new FindPathToClosestItemActionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as FindPathToClosestItemActionTO);
  }

  public bool Equals(FindPathToClosestItemActionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (firstTime != other.firstTime) {
      return false;
    }
    if (!protobuf.Comparator.Equals<FindPathToClosestItemActionTemplate>(template, other.template)) {
      return false;
    }
    // The candidate lists are compared through the protobuf comparator, after firstTime and the
    // template.
    if (!protobuf.Comparator.Equals<ConditionalItemTO>(conditionalItems, other.conditionalItems)) {
      return false;
    }
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (!firstTime) {
      hash ^= firstTime.GetHashCode();
    }
    if (template != null) {
      hash ^= template.GetHashCode();
    }
    // Every non-null candidate is folded into the hash with XOR.
    if (conditionalItems != null) {
      for (int i = 0; i < conditionalItems.Count; i++) {
        if (conditionalItems[i] != null) {
          hash ^= conditionalItems[i].GetHashCode();
        }
      }
    }
    return hash;
  }

  public override void WriteSubMessageTo(CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
    protobuf.FieldCodec.WriteTo<ConditionalItemTO>(output, conditionalItemsMeta, conditionalItems);
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
    }
    // Adds the encoded size of every candidate using the same metadata as the writer, so the total
    // matches WriteSubMessageTo.
    size += protobuf.FieldCodec.CalculateSize<ConditionalItemTO>(conditionalItemsMeta, conditionalItems);
    return size;
  }

  public void MergeFrom(FindPathToClosestItemActionTO other) {
    if (other == null) {
      return;
    }
    firstTime = other.firstTime;
    if (other.template != null) {
      if (template == null) {
        template = new FindPathToClosestItemActionTemplate();
      }
      template.MergeFrom(other.template);
    }
    // Candidates from the other message are appended after the existing ones rather than replacing
    // them.
    conditionalItems.AddRange(other.conditionalItems);
  }

  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 1:
          firstTime = input.ReadBool();
          break;
        case 100:
          if (template == null) {
            template = new FindPathToClosestItemActionTemplate();
          }
          input.ReadMessage(template);
          break;
        // Each occurrence of field 101 yields one decoded candidate, which is appended in stream
        // order.
        case 101:
          protobuf.FieldCodec.ReadInto<ConditionalItemTO>(input, conditionalItemsMeta, new System.Action<ConditionalItemTO>((ConditionalItemTO item) => {
            conditionalItems.Add(item);
          }));
          break;
      }
    }
  }

  #endregion
}

} // end namespace snake.model
