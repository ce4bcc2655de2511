/*
 * Runs child behaviours as a sequence that stops at the first failure, and can pause on a Running
 * child and resume there on the next call. lastBehaviourIndex holds the resume point between
 * Behave calls and is serialized as field 100. Children are encoded as repeated polymorphic field
 * 101 through BehaviourTOFieldReader and the template as field 102, and ReadFrom also accepts
 * firstTime as field 1. Compared with SelectionBehaviourTO, the roles of a child's Success and
 * Failure are swapped.
 */
using System;
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model {
  public class SequencialUntilFailureBehaviourTO : BehaviourTO, global::Google.Protobuf.IMessage<SequencialUntilFailureBehaviourTO>, global::Google.Protobuf.IMessage, System.IEquatable<SequencialUntilFailureBehaviourTO>, global::Google.Protobuf.IDeepCloneable<SequencialUntilFailureBehaviourTO> {

    public static protobuf.FieldMeta<BehaviourTO> behaviourMeta = new protobuf.FieldMeta<BehaviourTO>(false, 101, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourTO>(BehaviourTOFieldReader.instance));
    public System.Collections.Generic.List<BehaviourTO> behaviour = new System.Collections.Generic.List<BehaviourTO>();
    /// <summary>
    /// Child index where the next Behave call starts. It stays on a Running child and is reset to 0
    /// whenever Behave returns Success or Failure, including after an exception.
    /// </summary>
    public int lastBehaviourIndex = 0;
    public SequencialUntilFailureBehaviour template;

    public SequencialUntilFailureBehaviourTO() {}

    public SequencialUntilFailureBehaviourTO(SequencialUntilFailureBehaviourTO other) : this() {
      firstTime = other.firstTime;
      lastBehaviourIndex = other.lastBehaviourIndex;
      behaviour = protobuf.Cloner.Clone(other.behaviour);
      template = other.template != null ? protobuf.Cloner.Clone(other.template) : null;
    }

    /// <summary>
    /// Example with A, B, C: A succeeds and B returns Running, so Running is returned with the
    /// index at 1. The next call resumes at B; if B succeeds but C fails, the index resets to 0 and
    /// the result is Failure. An empty list returns Success.
    /// </summary>
    public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      for (; lastBehaviourIndex < behaviour.Count; lastBehaviourIndex++) {
        // An exception from a child is treated like Failure: the index is reset and the later
        // children are not run.
        try {
          var behaviourResult = behaviour[lastBehaviourIndex].Behave(context, reactor);
          switch (behaviourResult) {
            case BehaviourReturnCode.Failure:
              lastBehaviourIndex = 0;
              return BehaviourReturnCode.Failure;
            case BehaviourReturnCode.Success: continue;
            case BehaviourReturnCode.Running: return BehaviourReturnCode.Running;
            // Any return code other than the three listed ends the sequence early with Success and
            // skips the remaining children.
            default:
              lastBehaviourIndex = 0;
              return BehaviourReturnCode.Success;
          }
        }
        catch (Exception) {
          lastBehaviourIndex = 0;
          return BehaviourReturnCode.Failure;
        }
      }

      lastBehaviourIndex = 0;
      return BehaviourReturnCode.Success;
    }

    public SequencialUntilFailureBehaviourTO Clone() {
      return new SequencialUntilFailureBehaviourTO(this);
    }

    public override object CloneMessage() {
      return new SequencialUntilFailureBehaviourTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SequencialUntilFailureBehaviourTO);
    }

    public bool Equals(SequencialUntilFailureBehaviourTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      if (lastBehaviourIndex != other.lastBehaviourIndex) return false;
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      if (!protobuf.Comparator.Equals(template, other.template)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (firstTime == false) hash ^= firstTime.GetHashCode();
      if (lastBehaviourIndex != 0) hash ^= lastBehaviourIndex.GetHashCode();
      hash ^= behaviour.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      // The index is written only when nonzero: tag 800 for field 100 as a varint takes two bytes,
      // matched by the 2 in CalculateSubMessageSize. A zero index is omitted and reads back as 0
      // in a new instance.
      if (lastBehaviourIndex != 0) {
        output.WriteTag(100, global::Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(lastBehaviourIndex);
      }
      protobuf.FieldCodec.WriteTo(output, behaviourMeta, behaviour);
      if (template != null) {
        output.WriteTag(102, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (lastBehaviourIndex != 0) {
        size += 2 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(lastBehaviourIndex);
      }
      size += protobuf.FieldCodec.CalculateSize(behaviourMeta, behaviour);
      if (template != null) {
        size += 2 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
      }
      return size;
    }

    /// <summary>
    /// Takes the other's firstTime and lastBehaviourIndex, appends its children to this list, and
    /// merges its template into a new or existing one; a null other changes nothing.
    /// </summary>
    public void MergeFrom(SequencialUntilFailureBehaviourTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      lastBehaviourIndex = other.lastBehaviourIndex;
      behaviour.AddRange(other.behaviour);
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.SequencialUntilFailureBehaviour();
        }
        template.MergeFrom(other.template);
      }
    }

    /// <summary>
    /// Fields can arrive in any order, and each one overwrites or appends independently; unknown
    /// field numbers are skipped.
    /// </summary>
    public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            firstTime = input.ReadBool();
            break;
          }
          case 100: {
            lastBehaviourIndex = input.ReadInt32();
            break;
          }
          case 101: {
            protobuf.FieldCodec.ReadInto(input, behaviourMeta, v => behaviour.Add(v));
            break;
          }
          case 102: {
            if (template == null) {
              template = new snake.gameconfig.behaviours.SequencialUntilFailureBehaviour();
            }
            input.ReadMessage(template);
            break;
          }
        }
      }
    }
  }
}
