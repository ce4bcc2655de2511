/*
 * Runs every child behaviour in list order on each call, ignoring what each one returns, and
 * reports Success once all have run. It keeps no position between calls, so the whole list runs
 * again on the next call even if a child returned Running. Children are encoded as repeated
 * polymorphic field 100 through BehaviourTOFieldReader and the template as field 101, while
 * ReadFrom also takes firstTime from field 1.
 */
using System;
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model {
  public class SequencialAlwaysBehaviourTO : BehaviourTO, global::Google.Protobuf.IMessage<SequencialAlwaysBehaviourTO>, global::Google.Protobuf.IMessage, System.IEquatable<SequencialAlwaysBehaviourTO>, global::Google.Protobuf.IDeepCloneable<SequencialAlwaysBehaviourTO> {

    public static protobuf.FieldMeta<BehaviourTO> behaviourMeta = new protobuf.FieldMeta<BehaviourTO>(false, 100, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourTO>(BehaviourTOFieldReader.instance));
    public System.Collections.Generic.List<BehaviourTO> behaviour = new System.Collections.Generic.List<BehaviourTO>();
    public SequencialAlwaysBehaviour template;

    public SequencialAlwaysBehaviourTO() {}

    public SequencialAlwaysBehaviourTO(SequencialAlwaysBehaviourTO other) : this() {
      firstTime = other.firstTime;
      behaviour = protobuf.Cloner.Clone(other.behaviour);
      template = other.template != null ? protobuf.Cloner.Clone(other.template) : null;
    }

    /// <summary>
    /// Failure or Running from a child does not stop the loop; only an exception does, returning
    /// Failure and leaving the remaining children unrun for this call. Example with A, B, C: if A
    /// returns Failure and B throws, A and B have run, C is skipped and the result is Failure. An
    /// empty list returns Success.
    /// </summary>
    public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      for (int i = 0; i < behaviour.Count; i++) {
        try {
          behaviour[i].Behave(context, reactor);
        }
        catch (Exception) {
          return BehaviourReturnCode.Failure;
        }
      }

      return BehaviourReturnCode.Success;
    }

    public SequencialAlwaysBehaviourTO Clone() {
      return new SequencialAlwaysBehaviourTO(this);
    }

    public override object CloneMessage() {
      return new SequencialAlwaysBehaviourTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SequencialAlwaysBehaviourTO);
    }

    public bool Equals(SequencialAlwaysBehaviourTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      if (!protobuf.Comparator.Equals(template, other.template)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (firstTime == false) hash ^= firstTime.GetHashCode();
      hash ^= behaviour.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, behaviourMeta, behaviour);
      // The template tag for field 101 length-delimited is (101 << 3) | 2 = 810, which takes two
      // varint bytes; that is the 2 added in CalculateSubMessageSize.
      if (template != null) {
        output.WriteTag(101, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(behaviourMeta, behaviour);
      if (template != null) {
        size += 2 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
      }
      return size;
    }

    /// <summary>
    /// Copies firstTime and appends the other's children after the existing ones, so both lists
    /// share those instances. It also merges the template into a new or existing one.
    /// </summary>
    public void MergeFrom(SequencialAlwaysBehaviourTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      behaviour.AddRange(other.behaviour);
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.SequencialAlwaysBehaviour();
        }
        template.MergeFrom(other.template);
      }
    }

    /// <summary>
    /// Repeated field 100 entries accumulate in list order, so the decoded sequence keeps the
    /// encoded child order; unknown fields are skipped.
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
            protobuf.FieldCodec.ReadInto(input, behaviourMeta, v => behaviour.Add(v));
            break;
          }
          case 101: {
            if (template == null) {
              template = new snake.gameconfig.behaviours.SequencialAlwaysBehaviour();
            }
            input.ReadMessage(template);
            break;
          }
        }
      }
    }
  }
}
