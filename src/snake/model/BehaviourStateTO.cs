/*
 * Holds the per-entity behaviour state as a protobuf message: start, target and strike positions,
 * a path with a progress index, collision flags, a polymorphic BehaviourTO, and tick counters.
 * Nested positions are written as plain messages, the path goes through FieldCodec with pathMeta,
 * and the behaviour goes through a PolyMessageBuilder with BehaviourTOFieldReader.instance.
 * WriteTo and CalculateSize apply identical presence tests, so the length prefix always matches
 * the bytes written. Scalars equal to 0 or false are left off the wire. A reader that starts from
 * a new object therefore gets the same defaults back, but a reader that reuses an object keeps any
 * old non-default values.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;

namespace snake.model
{
  public class BehaviourStateTO : IMessage<BehaviourStateTO>, IEquatable<BehaviourStateTO>, IDeepCloneable<BehaviourStateTO> {
    public snake.gameconfig.LongPosition targetPosition;
    /// <summary>
    /// Shared codec description for the repeated path field. It uses field number 4,
    /// length-delimited elements, and a factory that creates a fresh LongPosition for each element
    /// read. WriteTo, CalculateSize and ReadFrom all go through this one instance, so changing it
    /// changes all three together.
    /// </summary>
    public static protobuf.FieldMeta<snake.gameconfig.LongPosition> pathMeta = new protobuf.FieldMeta<snake.gameconfig.LongPosition>(false, 4, WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.gameconfig.LongPosition>(() => new snake.gameconfig.LongPosition()));
    public snake.gameconfig.LongPosition startingPosition;
    public int pathProgressIndex;
    /// <summary>
    /// Initialised here and never set to null by the shown code, because MergeFrom calls AddRange
    /// and ReadFrom calls Add on it without a null check.
    /// </summary>
    public List<snake.gameconfig.LongPosition> path = new List<snake.gameconfig.LongPosition>();
    public bool isCollided;
    public bool isCollidedHero;
    public BehaviourTO behaviour;
    public int attackCooldownTicks;
    public snake.gameconfig.LongPosition strikeTargetPosition;
    public int nextSimulationTick;
    public int simulationTicksBehaveInterval;
    public int behaviourStage;

    public BehaviourStateTO() {}
    /// <summary>
    /// Deep copy: every nested position, the path and the behaviour are cloned rather than shared,
    /// so mutating the copy cannot alter other. Null references stay null.
    /// </summary>
    public BehaviourStateTO(BehaviourStateTO other) : this() {
      if (other.startingPosition != null) {
        this.startingPosition = protobuf.Cloner.Clone(other.startingPosition);
      } else {
        this.startingPosition = null;
      }
      if (other.targetPosition != null) {
        this.targetPosition = protobuf.Cloner.Clone(other.targetPosition);
      } else {
        this.targetPosition = null;
      }
      this.pathProgressIndex = other.pathProgressIndex;
      this.path = protobuf.Cloner.Clone(other.path);
      this.isCollided = other.isCollided;
      this.isCollidedHero = other.isCollidedHero;
      if (other.behaviour != null) {
        this.behaviour = protobuf.Cloner.Clone(other.behaviour);
      } else {
        this.behaviour = null;
      }
      this.attackCooldownTicks = other.attackCooldownTicks;
      if (other.strikeTargetPosition != null) {
        this.strikeTargetPosition = protobuf.Cloner.Clone(other.strikeTargetPosition);
      } else {
        this.strikeTargetPosition = null;
      }
      this.nextSimulationTick = other.nextSimulationTick;
      this.simulationTicksBehaveInterval = other.simulationTicksBehaveInterval;
      this.behaviourStage = other.behaviourStage;
    }

    public BehaviourStateTO Clone() {
      return new BehaviourStateTO(this);
    }

    public object CloneMessage()
    {
      return new BehaviourStateTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BehaviourStateTO);
    }

    public bool Equals(BehaviourStateTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(startingPosition, other.startingPosition)) return false;
      if (!protobuf.Comparator.Equals(targetPosition, other.targetPosition)) return false;
      if (pathProgressIndex != other.pathProgressIndex) return false;
      if (!protobuf.Comparator.Equals(path, other.path)) return false;
      if (isCollided != other.isCollided) return false;
      if (isCollidedHero != other.isCollidedHero) return false;
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      if (attackCooldownTicks != other.attackCooldownTicks) return false;
      if (!protobuf.Comparator.Equals(strikeTargetPosition, other.strikeTargetPosition)) return false;
      if (nextSimulationTick != other.nextSimulationTick) return false;
      if (simulationTicksBehaveInterval != other.simulationTicksBehaveInterval) return false;
      if (behaviourStage != other.behaviourStage) return false;
      return true;
    }

    public override int GetHashCode()
    {
      // XOR of the non-default fields, matching the ones Equals compares. Matching values in
      // different fields cancel out. For example, pathProgressIndex 3 and attackCooldownTicks 3
      // give 1 ^ 3 ^ 3 = 1, because int.GetHashCode returns the value itself. Likewise, isCollided
      // and isCollidedHero both true cancel to nothing.
      int hash = 1;
      if (startingPosition != null) hash ^= startingPosition.GetHashCode();
      if (targetPosition != null) hash ^= targetPosition.GetHashCode();
      if (pathProgressIndex != 0) hash ^= pathProgressIndex.GetHashCode();
      // The path is hashed by its contents, the same way Equals compares it.
      hash ^= protobuf.Comparator.GetHashCode(path);
      if (isCollided != false) hash ^= isCollided.GetHashCode();
      if (isCollidedHero != false) hash ^= isCollidedHero.GetHashCode();
      if (behaviour != null) hash ^= behaviour.GetHashCode();
      if (attackCooldownTicks != 0) hash ^= attackCooldownTicks.GetHashCode();
      if (strikeTargetPosition != null) hash ^= strikeTargetPosition.GetHashCode();
      if (nextSimulationTick != 0) hash ^= nextSimulationTick.GetHashCode();
      if (simulationTicksBehaveInterval != 0) hash ^= simulationTicksBehaveInterval.GetHashCode();
      if (behaviourStage != 0) hash ^= behaviourStage.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Fields are written in declaration order (1, 2, 3, 4, 6, 9, 5, 7, 8, 10, 11, 12) rather than
    /// numeric order. ReadFrom dispatches by number, so that order has no effect on decoding.
    /// </summary>
    public void WriteTo(CodedOutputStream output) {
      if (startingPosition != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(this.startingPosition);
      }
      if (targetPosition != null) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(this.targetPosition);
      }
      if (pathProgressIndex != 0) {
        output.WriteTag(3, WireFormat.WireType.Varint);
        output.WriteInt32(this.pathProgressIndex);
      }
      // FieldCodec writes each path element with its own tag from pathMeta. An empty list adds
      // nothing.
      protobuf.FieldCodec.WriteTo(output, pathMeta, path);
      if (isCollided != false) {
        output.WriteTag(6, WireFormat.WireType.Varint);
        output.WriteBool(this.isCollided);
      }
      if (isCollidedHero != false) {
        output.WriteTag(9, WireFormat.WireType.Varint);
        output.WriteBool(this.isCollidedHero);
      }
      if (behaviour != null) {
        output.WriteTag(5, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(new protobuf.PolyMessageBuilder<snake.model.BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
      }
      if (attackCooldownTicks != 0) {
        output.WriteTag(7, WireFormat.WireType.Varint);
        output.WriteInt32(this.attackCooldownTicks);
      }
      if (strikeTargetPosition != null) {
        output.WriteTag(8, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(this.strikeTargetPosition);
      }
      if (nextSimulationTick != 0) {
        output.WriteTag(10, WireFormat.WireType.Varint);
        output.WriteInt32(this.nextSimulationTick);
      }
      if (simulationTicksBehaveInterval != 0) {
        output.WriteTag(11, WireFormat.WireType.Varint);
        output.WriteInt32(this.simulationTicksBehaveInterval);
      }
      if (behaviourStage != 0) {
        output.WriteTag(12, WireFormat.WireType.Varint);
        output.WriteInt32(this.behaviourStage);
      }
    }

    /// <summary>
    /// Must mirror WriteTo condition by condition. Every field number here is at most 12, so each
    /// tag costs the single byte counted by the leading 1. The behaviour size is computed through
    /// the same PolyMessageBuilder wrapper that WriteTo uses.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (startingPosition != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(startingPosition);
      }
      if (targetPosition != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(targetPosition);
      }
      if (pathProgressIndex != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(pathProgressIndex);
      }
      size += protobuf.FieldCodec.CalculateSize(pathMeta, path);
      if (isCollided != false) {
        size += 1 + CodedOutputStream.ComputeBoolSize(isCollided);
      }
      if (isCollidedHero != false) {
        size += 1 + CodedOutputStream.ComputeBoolSize(isCollidedHero);
      }
      if (behaviour != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<snake.model.BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
      }
      if (attackCooldownTicks != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(attackCooldownTicks);
      }
      if (strikeTargetPosition != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(strikeTargetPosition);
      }
      if (nextSimulationTick != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(nextSimulationTick);
      }
      if (simulationTicksBehaveInterval != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(simulationTicksBehaveInterval);
      }
      if (behaviourStage != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(behaviourStage);
      }
      return size;
    }

    /// <summary>
    /// Positions are merged field by field into our existing objects, which are created when
    /// missing. Scalars are overwritten even when other holds 0 or false, so a zero in other clears
    /// ours. A non-null behaviour replaces ours with a clone instead of being merged. A null
    /// behaviour or a null position in other leaves ours untouched.
    /// </summary>
    public void MergeFrom(BehaviourStateTO other) {
      if (other == null) {
        return;
      }
      if (other.startingPosition != null) {
        if (startingPosition == null) {
          startingPosition = new snake.gameconfig.LongPosition();
        }
        startingPosition.MergeFrom(other.startingPosition);
      }
      if (other.targetPosition != null) {
        if (targetPosition == null) {
          targetPosition = new snake.gameconfig.LongPosition();
        }
        targetPosition.MergeFrom(other.targetPosition);
      }
      pathProgressIndex = other.pathProgressIndex;
      // The path is appended, not replaced: merging the same source twice doubles its points.
      path.AddRange(other.path);
      isCollided = other.isCollided;
      isCollidedHero = other.isCollidedHero;
      if (other.behaviour != null) {
        this.behaviour = protobuf.Cloner.Clone(other.behaviour);
      }
      attackCooldownTicks = other.attackCooldownTicks;
      if (other.strikeTargetPosition != null) {
        if (strikeTargetPosition == null) {
          strikeTargetPosition = new snake.gameconfig.LongPosition();
        }
        strikeTargetPosition.MergeFrom(other.strikeTargetPosition);
      }
      nextSimulationTick = other.nextSimulationTick;
      simulationTicksBehaveInterval = other.simulationTicksBehaveInterval;
      behaviourStage = other.behaviourStage;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0. Unknown field numbers are skipped, so newer data with
    /// extra fields still loads.
    /// </summary>
    public void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // An existing position object is reused, so a repeated field 1 is read into the same
            // instance rather than into a new one.
            if (startingPosition == null) {
              startingPosition = new snake.gameconfig.LongPosition();
            }
            input.ReadMessage(startingPosition);
            break;
          }
          case 2: {
            if (targetPosition == null) {
              targetPosition = new snake.gameconfig.LongPosition();
            }
            input.ReadMessage(targetPosition);
            break;
          }
          case 3: {
            pathProgressIndex = input.ReadInt32();
            break;
          }
          case 4: {
            // Each element read is appended to path, which keeps any points already in the list.
            protobuf.FieldCodec.ReadInto(input, pathMeta, (snake.gameconfig.LongPosition v) => path.Add(v));
            break;
          }
          case 6: {
            isCollided = input.ReadBool();
            break;
          }
          case 9: {
            isCollidedHero = input.ReadBool();
            break;
          }
          case 5: {
            // Each field 5 builds a new polymorphic behaviour through BehaviourTOFieldReader,
            // replacing whatever was set before.
            var builder = new protobuf.PolyMessageBuilder<snake.model.BehaviourTO>(model.BehaviourTOFieldReader.instance);
            input.ReadMessage(builder);
            behaviour = builder.GetMessage();
            break;
          }
          case 7: {
            attackCooldownTicks = input.ReadInt32();
            break;
          }
          case 8: {
            if (strikeTargetPosition == null) {
              strikeTargetPosition = new snake.gameconfig.LongPosition();
            }
            input.ReadMessage(strikeTargetPosition);
            break;
          }
          case 10: {
            nextSimulationTick = input.ReadInt32();
            break;
          }
          case 11: {
            simulationTicksBehaveInterval = input.ReadInt32();
            break;
          }
          case 12: {
            behaviourStage = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
