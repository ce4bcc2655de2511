/*
 * Runs child behaviours as a selector: it tries them in order until one succeeds, and can pause on
 * a child that reports Running and resume there on the next call. lastBehaviourIndex is the resume
 * point shared between successive Behave calls. It is serialized, so an encoded copy continues
 * from the same child. Children are encoded as repeated polymorphic field 101 through
 * BehaviourTOFieldReader, the index as field 100 and the template as field 102, while ReadFrom
 * also accepts firstTime as field 1.
 */
using System;
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model {
  public class SelectionBehaviourTO : BehaviourTO, global::Google.Protobuf.IMessage<SelectionBehaviourTO>, global::Google.Protobuf.IMessage, System.IEquatable<SelectionBehaviourTO>, global::Google.Protobuf.IDeepCloneable<SelectionBehaviourTO> {

    public static protobuf.FieldMeta<BehaviourTO> behaviourMeta = new protobuf.FieldMeta<BehaviourTO>(false, 101, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourTO>(BehaviourTOFieldReader.instance));
    public System.Collections.Generic.List<BehaviourTO> behaviour = new System.Collections.Generic.List<BehaviourTO>();
    /// <summary>
    /// Index of the child Behave starts from. It is left pointing at a Running child and reset to 0
    /// whenever Behave finishes with Success or Failure.
    /// </summary>
    public int lastBehaviourIndex = 0;
    public SelectionBehaviour template;

    public SelectionBehaviourTO() {}

    public SelectionBehaviourTO(SelectionBehaviourTO other) : this() {
      firstTime = other.firstTime;
      lastBehaviourIndex = other.lastBehaviourIndex;
      behaviour = protobuf.Cloner.Clone(other.behaviour);
      template = other.template != null ? protobuf.Cloner.Clone(other.template) : null;
    }

    /// <summary>
    /// Example with children A, B, C: A fails and B returns Running, so the call returns Running
    /// with the index at 1. The next call starts at B without rerunning A, and if B then succeeds
    /// the index goes back to 0. An empty list returns Failure.
    /// </summary>
    public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      for (; lastBehaviourIndex < behaviour.Count; lastBehaviourIndex++) {
        // An exception thrown by a child is swallowed and handled like a Failure: the loop moves
        // on to the next child.
        try {
          var behaviourResult = behaviour[lastBehaviourIndex].Behave(context, reactor);
          switch (behaviourResult) {
            // Failure, and any return code not listed in this switch, falls out of the switch, and
            // the loop advances to the next child.
            case BehaviourReturnCode.Failure: continue;
            case BehaviourReturnCode.Success:
              lastBehaviourIndex = 0;
              return BehaviourReturnCode.Success;
            case BehaviourReturnCode.Running: return BehaviourReturnCode.Running;
          }
        }
        catch (Exception) {
        }
      }

      lastBehaviourIndex = 0;
      return BehaviourReturnCode.Failure;
    }

    public SelectionBehaviourTO Clone() {
      return new SelectionBehaviourTO(this);
    }

    public override object CloneMessage() {
      return new SelectionBehaviourTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SelectionBehaviourTO);
    }

    public bool Equals(SelectionBehaviourTO other) {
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
      // The index is written only when nonzero. As a varint, field 100 has tag 800, which takes
      // two bytes; CalculateSubMessageSize adds this as 2.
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
    /// Overwrites firstTime and lastBehaviourIndex with the other's values but appends its children
    /// to the existing list, so the copied index counts from the start of the combined list.
    /// </summary>
    public void MergeFrom(SelectionBehaviourTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      lastBehaviourIndex = other.lastBehaviourIndex;
      behaviour.AddRange(other.behaviour);
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.SelectionBehaviour();
        }
        template.MergeFrom(other.template);
      }
    }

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
              template = new snake.gameconfig.behaviours.SelectionBehaviour();
            }
            input.ReadMessage(template);
            break;
          }
        }
      }
    }
  }

}
