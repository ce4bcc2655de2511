/*
 * Holds the settings for a boss behaviour, which are spell timing, spell choice and level, and a
 * list of minion spawn units, and moves them to and from the protobuf wire format. The copy
 * constructor backs Clone and CloneMessage, and CreateBehaviourTO wraps the template in a runtime
 * object. Equals and GetHashCode compare and hash field by field. WriteSubMessageTo and
 * CalculateSubMessageSize use the same field order and the same skip tests, so the reported size
 * matches the bytes written. ReadFrom parses fields 101 to 108 back into the object, and MergeFrom
 * folds another instance into this one.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;

namespace snake.gameconfig.behaviours{
	
public class BossSamsaBehaviourTemplate : BehaviourTemplate, Google.Protobuf.IMessage<BossSamsaBehaviourTemplate> {
  /// <summary>
  /// Describes field 105, the repeated minion spawn units, as length-delimited nested messages. The
  /// codec's factory makes a fresh NPCSpawnUnit for each element read. This one meta is used for
  /// writing, sizing and reading, which keeps the three in step.
  /// </summary>
  public static protobuf.FieldMeta<NPCSpawnUnit> spawnMinionUnitsMeta = new protobuf.FieldMeta<NPCSpawnUnit>(false, 105, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<NPCSpawnUnit>(() => new NPCSpawnUnit()));
  public int spellPreparationTicks;
  public int spawnPreparationTicks;
  public string spellTemplate;
  public int spellCastingTimes;
  public List<NPCSpawnUnit> spawnMinionUnits;
  public string spawnMinionBehaviour;
  public int spellCastingInterval;
  public int spellLevel;

  public BossSamsaBehaviourTemplate() {
    // The list starts empty rather than null, so hashing, writing, sizing, merging and reading can
    // all use it without a null check.
    this.spawnMinionUnits = new List<NPCSpawnUnit>();
  }
  public BossSamsaBehaviourTemplate(BossSamsaBehaviourTemplate other) : this() {
    this.spellPreparationTicks = other.spellPreparationTicks;
    this.spawnPreparationTicks = other.spawnPreparationTicks;
    this.spellTemplate = other.spellTemplate;
    this.spellCastingTimes = other.spellCastingTimes;
    this.spawnMinionUnits = protobuf.Cloner.Clone<NPCSpawnUnit>(other.spawnMinionUnits);
    this.spawnMinionBehaviour = other.spawnMinionBehaviour;
    this.spellCastingInterval = other.spellCastingInterval;
    this.spellLevel = other.spellLevel;
  }
  public override snake.model.BehaviourTO CreateBehaviourTO()
  {
    // The runtime object is given this instance itself, not a clone.
    return new snake.model.BossSamsaBehaviourTO
    {
      template = this,
    };
  }
  public BossSamsaBehaviourTemplate Clone() {
    return new BossSamsaBehaviourTemplate(this);
  }
  public override object CloneMessage() {
    return new BossSamsaBehaviourTemplate(this);
  }
  public override bool Equals(object other) {
    return this.Equals(other as BossSamsaBehaviourTemplate);
  }
  public bool Equals(BossSamsaBehaviourTemplate other) {
    if (object.ReferenceEquals(other, null)) return false;
    if (object.ReferenceEquals(other, this)) return true;
    // Fields are compared in declaration order, and the first difference returns false.
    if (this.spellPreparationTicks != other.spellPreparationTicks) return false;
    if (this.spawnPreparationTicks != other.spawnPreparationTicks) return false;
    if (!protobuf.Comparator.Equals<string>(this.spellTemplate, other.spellTemplate)) return false;
    if (this.spellCastingTimes != other.spellCastingTimes) return false;
    if (!protobuf.Comparator.Equals<NPCSpawnUnit>(this.spawnMinionUnits, other.spawnMinionUnits)) return false;
    if (!protobuf.Comparator.Equals<string>(this.spawnMinionBehaviour, other.spawnMinionBehaviour)) return false;
    if (this.spellCastingInterval != other.spellCastingInterval) return false;
    if (this.spellLevel != other.spellLevel) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    // Fields at their default (zero, or a null or empty string) are left out of the hash. For
    // example, a template whose only set scalar is spellLevel 3 folds in 1 ^ 3 = 2 before the list
    // hash is applied.
    if (this.spellPreparationTicks != 0) hash ^= this.spellPreparationTicks.GetHashCode();
    if (this.spawnPreparationTicks != 0) hash ^= this.spawnPreparationTicks.GetHashCode();
    if (this.spellTemplate != null && this.spellTemplate.Length != 0) hash ^= this.spellTemplate.GetHashCode();
    if (this.spellCastingTimes != 0) hash ^= this.spellCastingTimes.GetHashCode();
    hash ^= this.spawnMinionUnits.GetHashCode();
    if (this.spawnMinionBehaviour != null && this.spawnMinionBehaviour.Length != 0) hash ^= this.spawnMinionBehaviour.GetHashCode();
    if (this.spellCastingInterval != 0) hash ^= this.spellCastingInterval.GetHashCode();
    if (this.spellLevel != 0) hash ^= this.spellLevel.GetHashCode();
    return hash;
  }
  public override void WriteSubMessageTo(CodedOutputStream output) {
	  if (this.spellPreparationTicks != 0) {
      // Bytes 168, 6 are the varint form of tag 808 = (101 << 3) | 0, which is field 101 with the
      // varint wire type. The later pairs follow the same rule: for example, 186, 6 is 826 = (103
      // << 3) | 2, a length-delimited string.
      output.WriteRawTag(168, 6);
      output.WriteInt32(this.spellPreparationTicks);
    }
	  if (this.spawnPreparationTicks != 0) {
      output.WriteRawTag(176, 6);
      output.WriteInt32(this.spawnPreparationTicks);
    }
	  // Strings are written whenever they are non-null, so an empty string still produces a tag
	  // and a zero length byte, even though the hash ignores empty strings.
	  if (this.spellTemplate != null) {
      output.WriteRawTag(186, 6);
      output.WriteString(this.spellTemplate);
    }
	  if (this.spellCastingTimes != 0) {
      output.WriteRawTag(192, 6);
      output.WriteInt32(this.spellCastingTimes);
    }
    // The repeated field goes through the shared codec with the field 105 meta. It sits between
    // fields 104 and 106, which keeps the output in ascending field order.
    protobuf.FieldCodec.WriteTo<NPCSpawnUnit>(output, BossSamsaBehaviourTemplate.spawnMinionUnitsMeta, this.spawnMinionUnits);
	  if (this.spawnMinionBehaviour != null) {
      output.WriteRawTag(210, 6);
      output.WriteString(this.spawnMinionBehaviour);
    }
	  if (this.spellCastingInterval != 0) {
      output.WriteRawTag(216, 6);
      output.WriteInt32(this.spellCastingInterval);
    }
	  if (this.spellLevel != 0) {
      output.WriteRawTag(224, 6);
      output.WriteInt32(this.spellLevel);
    }
  }
  public override int CalculateSubMessageSize() {
    // Each condition here mirrors the matching one in WriteSubMessageTo. If one side counts or
    // writes a field that the other does not, the computed size no longer matches the bytes
    // written.
    int size = 0;
	  if (this.spellPreparationTicks != 0) {
      // ComputeTagSize(101) is 2 because tag 808 needs two varint bytes. A value such as 40 adds 1
      // more byte, so this field contributes 3 bytes.
      size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeInt32Size(this.spellPreparationTicks);
    }
	  if (this.spawnPreparationTicks != 0) {
      size += CodedOutputStream.ComputeTagSize(102) + CodedOutputStream.ComputeInt32Size(this.spawnPreparationTicks);
    }
	  if (this.spellTemplate != null) {
      size += CodedOutputStream.ComputeTagSize(103) + CodedOutputStream.ComputeStringSize(this.spellTemplate);
    }
	  if (this.spellCastingTimes != 0) {
      size += CodedOutputStream.ComputeTagSize(104) + CodedOutputStream.ComputeInt32Size(this.spellCastingTimes);
    }
    size += protobuf.FieldCodec.CalculateSize<NPCSpawnUnit>(BossSamsaBehaviourTemplate.spawnMinionUnitsMeta, this.spawnMinionUnits);
	  if (this.spawnMinionBehaviour != null) {
      size += CodedOutputStream.ComputeTagSize(106) + CodedOutputStream.ComputeStringSize(this.spawnMinionBehaviour);
    }
	  if (this.spellCastingInterval != 0) {
      size += CodedOutputStream.ComputeTagSize(107) + CodedOutputStream.ComputeInt32Size(this.spellCastingInterval);
    }
	  if (this.spellLevel != 0) {
      size += CodedOutputStream.ComputeTagSize(108) + CodedOutputStream.ComputeInt32Size(this.spellLevel);
    }
    return size;
  }
  public void MergeFrom(BossSamsaBehaviourTemplate other) {
    if (other == null)
      return;
    // Every scalar and string is overwritten from other even when other holds zero or null.
    this.spellPreparationTicks = other.spellPreparationTicks;
    this.spawnPreparationTicks = other.spawnPreparationTicks;
    this.spellTemplate = other.spellTemplate;
    this.spellCastingTimes = other.spellCastingTimes;
    // Minion units are appended to the current list, not replacing it. AddRange adds other's
    // element objects as they are, whereas the copy constructor goes through Cloner.
    this.spawnMinionUnits.AddRange(other.spawnMinionUnits);
    this.spawnMinionBehaviour = other.spawnMinionBehaviour;
    this.spellCastingInterval = other.spellCastingInterval;
    this.spellLevel = other.spellLevel;
  }
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    // Reads tags until ReadTag returns 0, which marks the end of this message's bytes. Unknown
    // field numbers are skipped, so input with extra fields still loads.
    while ((int) (tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 101:
          // If a scalar field appears more than once, the last value read wins.
          this.spellPreparationTicks = input.ReadInt32();
          break;
        case 102:
          this.spawnPreparationTicks = input.ReadInt32();
          break;
        case 103:
          this.spellTemplate = input.ReadString();
          break;
        case 104:
          this.spellCastingTimes = input.ReadInt32();
          break;
        case 105:
          // Each occurrence of field 105 adds to the list without clearing it, so reading into an
          // instance that already holds units keeps those and appends the new ones.
          protobuf.FieldCodec.ReadInto<NPCSpawnUnit>(input, BossSamsaBehaviourTemplate.spawnMinionUnitsMeta, v => this.spawnMinionUnits.Add(v));
          break;
        case 106:
          this.spawnMinionBehaviour = input.ReadString();
          break;
        case 107:
          this.spellCastingInterval = input.ReadInt32();
          break;
        case 108:
          this.spellLevel = input.ReadInt32();
          break;
      }
    }
  }
}
}
