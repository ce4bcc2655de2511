/*
 * Defines configuration templates for behaviours and behaviour conditions as polymorphic protobuf
 * messages, each able to read and write its own fields and to build a matching runtime object in
 * snake.model. Two abstract bases, BehaviourConditionTemplate and BehaviourTemplate, supply the
 * shared writing and size logic, while each subclass encodes only its own fields, starting at
 * field number 100. CalculateTotalPolySize sizes an envelope that carries the subclass's type
 * number in field 999999 and its encoded body in field 999998, with type numbers taken from
 * protobuf.PolymorphismRegistry. UnknownInstance wraps a type number and raw bytes in an _Unknown
 * class, whose body is written back byte for byte. AndConditionTemplate nests further conditions,
 * so reading, writing and conversion recurse through its list.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {
  #region Messages
  /// <summary>
  /// Holds a condition as its type number and raw body bytes, as built by
  /// BehaviourConditionTemplate.UnknownInstance. Its body is written out as those bytes with no tag
  /// of its own, so the bytes must already be a valid encoded body. Conversion yields an empty
  /// _UnknownBehaviourConditionTO that carries neither value.
  /// </summary>
  public class _UnknownBehaviourConditionTemplate : BehaviourConditionTemplate, Google.Protobuf.IMessage<_UnknownBehaviourConditionTemplate> {
    public int _inheritanceType;
    /// <summary>
    /// Kept by reference: the copy constructor, Clone, MergeFrom and UnknownInstance all share the
    /// same array rather than copying it, so changing its contents changes every holder.
    /// </summary>
    public byte[] _inheritanceBytes;
    public _UnknownBehaviourConditionTemplate() {
    }
    /// <summary>
    /// Afterwards both instances point at one byte array; passing a null other throws
    /// NullReferenceException.
    /// </summary>
    public _UnknownBehaviourConditionTemplate(_UnknownBehaviourConditionTemplate other) : this() {
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }
    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      return new snake.model._UnknownBehaviourConditionTO();
    }
    public _UnknownBehaviourConditionTemplate Clone() {
      return new _UnknownBehaviourConditionTemplate(this);
    }
    public override object CloneMessage() {
      return new _UnknownBehaviourConditionTemplate(this);
    }
    public override bool Equals(object other) {
      return Equals(other as _UnknownBehaviourConditionTemplate);
    }
    public bool Equals(_UnknownBehaviourConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (_inheritanceType != other._inheritanceType) return false;
      if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      // A zero type number and a null array leave the hash at 1, the same as a default instance.
      if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
      if (_inheritanceBytes != null)
      hash ^= _inheritanceBytes.GetHashCode();
      return hash;
    }
    /// <summary>
    /// The stored bytes are emitted verbatim with no tag or length prefix, and the type number is
    /// not written here. CalculateSubMessageSize returns exactly their length, so the two stay in
    /// step. A null array writes nothing and sizes to 0.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (_inheritanceBytes != null) {
        output.WriteRawBytes(_inheritanceBytes);
      }
    }
    public override int CalculateSubMessageSize() {
      var size = 0;
      if (_inheritanceBytes != null) {
        size += _inheritanceBytes.Length;
      }
      return size;
    }
    /// <summary>
    /// Overwrites both fields with other's values, even when those are 0 or null, so this replaces
    /// the instance's data rather than merging it field by field. A null other leaves the instance
    /// unchanged.
    /// </summary>
    public void MergeFrom(_UnknownBehaviourConditionTemplate other) {
      if (other == null) {
        return;
      }
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }
    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input or current limit. Field 999999
    /// sets the type number and 999998 the byte array; any other field number is skipped with
    /// SkipLastField. A field that appears twice overwrites its earlier value.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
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

  /// <summary>
  /// Behaviour counterpart of _UnknownBehaviourConditionTemplate, built by
  /// BehaviourTemplate.UnknownInstance. It handles its fields the same way: raw bytes shared by
  /// reference, written verbatim, and replaced wholesale by MergeFrom.
  /// </summary>
  public class _UnknownBehaviourTemplate : BehaviourTemplate, Google.Protobuf.IMessage<_UnknownBehaviourTemplate> {
    public int _inheritanceType;
    public byte[] _inheritanceBytes;
    public _UnknownBehaviourTemplate() {
    }
    public _UnknownBehaviourTemplate(_UnknownBehaviourTemplate other) : this() {
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }
    /// <summary>
    /// Returns a fresh _UnknownBehaviourTO without passing on the type number or bytes, so the
    /// runtime object built from an unknown behaviour holds none of its data.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      global::snake.model._UnknownBehaviourTO __to__ = new global::snake.model._UnknownBehaviourTO();
      return __to__;
    }
    public _UnknownBehaviourTemplate Clone() {
      return new _UnknownBehaviourTemplate(this);
    }
    public override object CloneMessage() {
      return new _UnknownBehaviourTemplate(this);
    }
    public override bool Equals(object other) {
      return Equals(other as _UnknownBehaviourTemplate);
    }
    public bool Equals(_UnknownBehaviourTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (_inheritanceType != other._inheritanceType) return false;
      if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
      if (_inheritanceBytes != null)
      hash ^= _inheritanceBytes.GetHashCode();
      return hash;
    }
    /// <summary>
    /// As in the condition version, the body written here is the stored bytes themselves.
    /// CalculateSubMessageSize has to keep returning their length, or the enclosing length prefix
    /// will not match what is written.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (_inheritanceBytes != null) {
        output.WriteRawBytes(_inheritanceBytes);
      }
    }
    public override int CalculateSubMessageSize() {
      var size = 0;
      if (_inheritanceBytes != null) {
        size += _inheritanceBytes.Length;
      }
      return size;
    }
    public void MergeFrom(_UnknownBehaviourTemplate other) {
      if (other == null) {
        return;
      }
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }
    /// <summary>
    /// Uses the same loop as the condition version: 999999 and 999998 fill the two fields, and
    /// everything else is skipped until ReadTag returns 0.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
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

  /// <summary>
  /// A condition made of a list of child conditions. Conversion, equality, encoding and decoding
  /// all walk that list in order, recursing into each child, which may itself be another
  /// AndConditionTemplate.
  /// </summary>
  public class AndConditionTemplate : BehaviourConditionTemplate, Google.Protobuf.IMessage<AndConditionTemplate> {
    /// <summary>
    /// Elements are polymorphic: each may be any BehaviourConditionTemplate subclass, including an
    /// unknown one. The list is encoded as field 100.
    /// </summary>
    public scg::List<BehaviourConditionTemplate> condition = new scg::List<BehaviourConditionTemplate>();
    /// <summary>
    /// Shared static description of field 100: length-delimited, and decoded through
    /// PolyMessageClassCodec with BehaviourConditionTemplateFieldReader.instance.
    /// WriteSubMessageTo, CalculateSubMessageSize and ReadFrom all use it, so changing it changes
    /// all three.
    /// </summary>
    public static protobuf.FieldMeta<BehaviourConditionTemplate> conditionMeta = 
        new protobuf.FieldMeta<BehaviourConditionTemplate>(
          false,
          100, pb::WireFormat.WireType.LengthDelimited,
          new protobuf.PolyMessageClassCodec<BehaviourConditionTemplate>(BehaviourConditionTemplateFieldReader.instance));

    public AndConditionTemplate() {
    }
    /// <summary>
    /// Unlike the unknown templates, which assign fields directly, the list is passed through
    /// protobuf.Cloner.Clone rather than assigned.
    /// </summary>
    public AndConditionTemplate(AndConditionTemplate other) : this() {
      condition = protobuf.Cloner.Clone(other.condition);
    }
    /// <summary>
    /// Builds an AndConditionTO whose condition list mirrors this one index for index. It calls
    /// CreateBehaviourConditionTO on each child, so nested conditions are converted depth first. An
    /// empty list gives an AndConditionTO with no conditions, and a null element would throw.
    /// </summary>
    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      global::snake.model.AndConditionTO __to__ = new global::snake.model.AndConditionTO();
      for (int i = 0; i < condition.Count; i++) {
        __to__.condition.Add(condition[i].CreateBehaviourConditionTO());
      }
      return __to__;
    }
    public AndConditionTemplate Clone() {
      return new AndConditionTemplate(this);
    }
    public override object CloneMessage() {
      return new AndConditionTemplate(this);
    }
    public override bool Equals(object other) {
      return Equals(other as AndConditionTemplate);
    }
    public bool Equals(AndConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(condition, other.condition)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      hash ^= condition.GetHashCode();
      return hash;
    }
    /// <summary>
    /// Writing and sizing both go through protobuf.FieldCodec with conditionMeta and the same list,
    /// so the computed size tracks what is written.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, conditionMeta, condition);
    }
    public override int CalculateSubMessageSize() {
      var size = 0;
      size += protobuf.FieldCodec.CalculateSize(conditionMeta, condition);
      return size;
    }
    /// <summary>
    /// Appends other's conditions after the current ones instead of replacing them. The appended
    /// elements are the same objects as in other, so they are shared between the two lists.
    /// </summary>
    public void MergeFrom(AndConditionTemplate other) {
      if (other == null) {
        return;
      }
      condition.AddRange(other.condition);
    }
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 100: {
            // Each decoded condition is appended through the callback. Reading into an instance
            // that already has conditions therefore keeps the old ones and adds the new ones after
            // them.
            protobuf.FieldCodec.ReadInto(input, conditionMeta, (BehaviourConditionTemplate v) => condition.Add(v));
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// An action with no fields of its own. It writes nothing, sizes to 0 and skips every field on
  /// read, and any two instances compare equal with hash 1.
  /// </summary>
  public class AttackEnemyTowerActionTemplate : BehaviourTemplate, Google.Protobuf.IMessage<AttackEnemyTowerActionTemplate> {
    public AttackEnemyTowerActionTemplate() {
    }
    public AttackEnemyTowerActionTemplate(AttackEnemyTowerActionTemplate other) : this() {
    }
    /// <summary>
    /// The runtime object keeps a reference to this template rather than a copy, so later changes
    /// to the template are visible through it. AttackEnemyWithMostEssence, AvoidEnemy and
    /// BehaviourStageCondition follow the same pattern.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      return new global::snake.model.AttackEnemyTowerActionTO {
        template = this
      };
    }

    public AttackEnemyTowerActionTemplate Clone() {
      return new AttackEnemyTowerActionTemplate(this);
    }
    public override object CloneMessage() {
      return new AttackEnemyTowerActionTemplate(this);
    }
    public override bool Equals(object other) {
      return Equals(other as AttackEnemyTowerActionTemplate);
    }
    public bool Equals(AttackEnemyTowerActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      return hash;
    }
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }
    public override int CalculateSubMessageSize() {
      var size = 0;
      return size;
    }
    public void MergeFrom(AttackEnemyTowerActionTemplate other) {
      if (other == null) {
        return;
      }
    }
    /// <summary>
    /// Discards every field until ReadTag returns 0, so the input is fully consumed even though
    /// nothing is kept.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }
  }

  /// <summary>
  /// An action with one integer, distanceToEnemy, encoded as a varint in field 100.
  /// </summary>
  public class AttackEnemyWithMostEssenceActionTemplate : BehaviourTemplate, Google.Protobuf.IMessage<AttackEnemyWithMostEssenceActionTemplate> {
    public int distanceToEnemy;
    public AttackEnemyWithMostEssenceActionTemplate() {
    }
    public AttackEnemyWithMostEssenceActionTemplate(AttackEnemyWithMostEssenceActionTemplate other) : this() {
      distanceToEnemy = other.distanceToEnemy;
    }
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      return new global::snake.model.AttackEnemyWithMostEssenceActionTO {
        template = this
      };
    }

    public AttackEnemyWithMostEssenceActionTemplate Clone() {
      return new AttackEnemyWithMostEssenceActionTemplate(this);
    }
    public override object CloneMessage() {
      return new AttackEnemyWithMostEssenceActionTemplate(this);
    }
    public override bool Equals(object other) {
      return Equals(other as AttackEnemyWithMostEssenceActionTemplate);
    }
    public bool Equals(AttackEnemyWithMostEssenceActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (distanceToEnemy != other.distanceToEnemy) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      if (distanceToEnemy != 0) hash ^= distanceToEnemy.GetHashCode();
      return hash;
    }
    /// <summary>
    /// A zero distance is left out entirely, so a zero value and an absent field read back the
    /// same. Otherwise the tag for field 100 takes 2 bytes, because 100 shifted left 3 is 800,
    /// which is above 127. A distanceToEnemy of 3 writes 3 bytes in total, while a negative value
    /// is sign-extended to 10 bytes, 12 in total.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (distanceToEnemy != 0) {
        output.WriteTag(100, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(distanceToEnemy);
      }
    }
    /// <summary>
    /// Must mirror WriteSubMessageTo, using the same zero check and the same tag and Int32 sizes.
    /// Otherwise the length prefix counted by CalculateTotalPolySize would disagree with the bytes
    /// written.
    /// </summary>
    public override int CalculateSubMessageSize() {
      var size = 0;
      if (distanceToEnemy != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(100) +
          pb::CodedOutputStream.ComputeInt32Size(distanceToEnemy);
      }
      return size;
    }
    /// <summary>
    /// Copies distanceToEnemy unconditionally, so merging from an instance that holds 0 resets this
    /// one to 0.
    /// </summary>
    public void MergeFrom(AttackEnemyWithMostEssenceActionTemplate other) {
      if (other == null) {
        return;
      }
      distanceToEnemy = other.distanceToEnemy;
    }
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 100: {
            distanceToEnemy = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Has the same shape as AttackEnemyWithMostEssenceActionTemplate: one distanceToEnemy in field
  /// 100, omitted when 0, overwritten by MergeFrom and filled by ReadFrom.
  /// </summary>
  public class AvoidEnemyActionTemplate : BehaviourTemplate, Google.Protobuf.IMessage<AvoidEnemyActionTemplate> {
    public int distanceToEnemy;
    public AvoidEnemyActionTemplate() {
    }
    public AvoidEnemyActionTemplate(AvoidEnemyActionTemplate other) : this() {
      distanceToEnemy = other.distanceToEnemy;
    }
    /// <summary>
    /// The created AvoidEnemyActionTO holds this template by reference.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      global::snake.model.AvoidEnemyActionTO __to__ = new snake.model.AvoidEnemyActionTO();
      __to__.template = this;
      return __to__;
    }

    public AvoidEnemyActionTemplate Clone() {
      return new AvoidEnemyActionTemplate(this);
    }
    public override object CloneMessage() {
      return new AvoidEnemyActionTemplate(this);
    }
    public override bool Equals(object other) {
      return Equals(other as AvoidEnemyActionTemplate);
    }
    public bool Equals(AvoidEnemyActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (distanceToEnemy != other.distanceToEnemy) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      if (distanceToEnemy != 0) hash ^= distanceToEnemy.GetHashCode();
      return hash;
    }
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (distanceToEnemy != 0) {
        output.WriteTag(100, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(distanceToEnemy);
      }
    }
    public override int CalculateSubMessageSize() {
      var size = 0;
      if (distanceToEnemy != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(100) +
          pb::CodedOutputStream.ComputeInt32Size(distanceToEnemy);
      }
      return size;
    }
    public void MergeFrom(AvoidEnemyActionTemplate other) {
      if (other == null) {
        return;
      }
      distanceToEnemy = other.distanceToEnemy;
    }
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 100: {
            distanceToEnemy = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Base of all condition templates. Subclasses provide the body (WriteSubMessageTo,
  /// CalculateSubMessageSize, ReadFrom), a copy (CloneMessage) and the runtime conversion. The base
  /// adds the empty shared part, the polymorphic type lookup and the size of the full envelope.
  /// </summary>
  public abstract class BehaviourConditionTemplate : protobuf.IPolyMessage {
    public abstract snake.model.BehaviourConditionTO CreateBehaviourConditionTO();
    public abstract void ReadFrom(pb::CodedInputStream input);
    public abstract void WriteSubMessageTo(pb::CodedOutputStream output);
    public abstract int CalculateSubMessageSize();
    public abstract object CloneMessage();

    protected BehaviourConditionTemplate() {
    }
    /// <summary>
    /// Wraps a type number and body bytes in an _UnknownBehaviourConditionTemplate. The data is
    /// stored as given, not copied; if it is null, the body is empty.
    /// </summary>
    public static BehaviourConditionTemplate UnknownInstance(int polyTypeNumber, byte[] data) {
      return new _UnknownBehaviourConditionTemplate {
        _inheritanceType = polyTypeNumber,
        _inheritanceBytes = data
      };
    }

    /// <summary>
    /// The base declares no fields, so every field number is rejected with false.
    /// </summary>
    public bool SetAbstractMessageField(int fieldNumber, object value) {
      switch(fieldNumber) {
      default:
        return false;
      }
    }
    /// <summary>
    /// Writes the shared part first and the subclass body second. The shared part is empty, so the
    /// output is the body alone; CalculateSize adds up the same two parts.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      WriteAbstractMessageTo(output);
      WriteSubMessageTo(output);
    }
    public void WriteAbstractMessageTo(pb::CodedOutputStream output) {
    }
    public int CalculateSize() {
      return CalculateAbstractMessageSize() + CalculateSubMessageSize();
    }
    public int CalculateAbstractMessageSize() {
      var size = 0;
      return size;
    }


    /// <summary>
    /// Unknown instances report the type number they were built with. Every other subclass is
    /// looked up in PolymorphismRegistry by its runtime type, so this relies on a registration
    /// existing for that type.
    /// </summary>
    public int GetInheritanceType() {
      if (this is _UnknownBehaviourConditionTemplate) {
        return (this as _UnknownBehaviourConditionTemplate)._inheritanceType;
      }
      return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
    }
    /// <summary>
    /// Adds up tag 999999, the type number as an int32 varint, tag 999998, a varint length prefix,
    /// the body, and the empty shared part. For example, type number 5 with a 2-byte body gives 4 +
    /// 1 + 4 + 1 + 2 = 12. Each tag takes 4 bytes because 999999 shifted left 3 is 7999992, which
    /// needs a 4-byte varint.
    /// </summary>
    public virtual int CalculateTotalPolySize() {
      int size = 0;
      int typeNumber = GetInheritanceType();
      size += CodedOutputStream.ComputeTagSize(999999);
      size += CodedOutputStream.ComputeInt32Size(typeNumber);
      size += CodedOutputStream.ComputeTagSize(999998);
      int inheritCodeSize = CalculateSubMessageSize();
      size += CodedOutputStream.ComputeInt32Size(inheritCodeSize) + inheritCodeSize;
      size += CalculateAbstractMessageSize();
      return size;
    }
  }

  /// <summary>
  /// A condition on a stage number with a not flag, encoded as int32 field 100 and bool field 101.
  /// </summary>
  public class BehaviourStageConditionTemplate : BehaviourConditionTemplate, Google.Protobuf.IMessage<BehaviourStageConditionTemplate> {
    public int stage;
    public bool not;
    public BehaviourStageConditionTemplate() {
    }
    public BehaviourStageConditionTemplate(BehaviourStageConditionTemplate other) : this() {
      stage = other.stage;
      not = other.not;
    }
    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      return new global::snake.model.BehaviourStageConditionTO {
        template = this
      };
    }

    public BehaviourStageConditionTemplate Clone() {
      return new BehaviourStageConditionTemplate(this);
    }
    public override object CloneMessage() {
      return new BehaviourStageConditionTemplate(this);
    }
    public override bool Equals(object other) {
      return Equals(other as BehaviourStageConditionTemplate);
    }
    public bool Equals(BehaviourStageConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (stage != other.stage) return false;
      if (not != other.not) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      if (stage != 0) hash ^= stage.GetHashCode();
      if (not != false) hash ^= not.GetHashCode();
      return hash;
    }
    /// <summary>
    /// Each field is omitted at its default (stage 0, not false) and is otherwise written in
    /// field-number order. For example, stage 2 with not true takes 2 + 1 bytes for field 100 and 2
    /// + 1 for field 101, 6 bytes in all, which CalculateSubMessageSize counts the same way.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (stage != 0) {
        output.WriteTag(100, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(stage);
      }
      if (not != false) {
        output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteBool(not);
      }
    }
    public override int CalculateSubMessageSize() {
      var size = 0;
      if (stage != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(100) +
          pb::CodedOutputStream.ComputeInt32Size(stage);
      }
      if (not != false) {
        size += pb::CodedOutputStream.ComputeTagSize(101) +
          pb::CodedOutputStream.ComputeBoolSize(not);
      }
      return size;
    }
    /// <summary>
    /// Both fields are overwritten, including with defaults, so merging from a default instance
    /// clears stage and not.
    /// </summary>
    public void MergeFrom(BehaviourStageConditionTemplate other) {
      if (other == null) {
        return;
      }
      stage = other.stage;
      not = other.not;
    }
    /// <summary>
    /// A later occurrence of a field overwrites an earlier one, and unrecognised field numbers are
    /// skipped.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 100: {
            stage = input.ReadInt32();
            break;
          }
          case 101: {
            not = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Base of all behaviour templates. It has the same structure as BehaviourConditionTemplate, with
  /// CreateBehaviourTO as the conversion and _UnknownBehaviourTemplate as its unknown wrapper.
  /// </summary>
  public abstract class BehaviourTemplate : protobuf.IPolyMessage {
    public abstract snake.model.BehaviourTO CreateBehaviourTO();
    public abstract void ReadFrom(pb::CodedInputStream input);
    public abstract void WriteSubMessageTo(pb::CodedOutputStream output);
    public abstract int CalculateSubMessageSize();
    public abstract object CloneMessage();

    protected BehaviourTemplate() {
    }
    /// <summary>
    /// Stores polyTypeNumber and data in an _UnknownBehaviourTemplate without copying the array.
    /// </summary>
    public static BehaviourTemplate UnknownInstance(int polyTypeNumber, byte[] data) {
      return new _UnknownBehaviourTemplate {
        _inheritanceType = polyTypeNumber,
        _inheritanceBytes = data
      };
    }

    public bool SetAbstractMessageField(int fieldNumber, object value) {
      switch(fieldNumber) {
      default:
        return false;
      }
    }
    /// <summary>
    /// Writes the shared part, then the body, as in the condition base. Since the shared part
    /// writes nothing, this emits exactly WriteSubMessageTo's bytes.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      WriteAbstractMessageTo(output);
      WriteSubMessageTo(output);
    }
    public void WriteAbstractMessageTo(pb::CodedOutputStream output) {
    }
    public int CalculateSize() {
      return CalculateAbstractMessageSize() + CalculateSubMessageSize();
    }
    public int CalculateAbstractMessageSize() {
      var size = 0;
      return size;
    }


    /// <summary>
    /// Returns the stored number for _UnknownBehaviourTemplate, and otherwise the registered number
    /// for the runtime type.
    /// </summary>
    public int GetInheritanceType() {
      if (this is _UnknownBehaviourTemplate) {
        return (this as _UnknownBehaviourTemplate)._inheritanceType;
      }
      return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
    }
    /// <summary>
    /// Computes the same envelope size as the condition version: 4 bytes per tag, the type number's
    /// varint, the body length's varint and the body. An empty body still costs 4 + n + 4 + 1
    /// bytes, where n is the type number's varint size and the 1 is the zero length prefix.
    /// </summary>
    public virtual int CalculateTotalPolySize() {
      int size = 0;
      int typeNumber = GetInheritanceType();
      size += CodedOutputStream.ComputeTagSize(999999);
      size += CodedOutputStream.ComputeInt32Size(typeNumber);
      size += CodedOutputStream.ComputeTagSize(999998);
      int inheritCodeSize = CalculateSubMessageSize();
      size += CodedOutputStream.ComputeInt32Size(inheritCodeSize) + inheritCodeSize;
      size += CalculateAbstractMessageSize();
      return size;
    }
  }

  #endregion

}
