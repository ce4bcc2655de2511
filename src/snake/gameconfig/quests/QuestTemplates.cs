/*
 * Defines quest templates and their protobuf binary encoding. QuestTemplate holds the fields every
 * quest kind shares, and it writes and sizes them itself. Each concrete template adds its own
 * fields through WriteSubMessageTo and CalculateSubMessageSize, which WriteTo and CalculateSize
 * call after the shared part. Decoding goes either through a subclass's ReadFrom, which handles
 * shared and own field numbers in one loop, or through QuestTemplateFieldReader, which decodes one
 * shared field into a value that SetAbstractMessageField can store. Creator classes build empty
 * instances, and GetInheritanceType maps a runtime type to its registered type number.
 */
using System;
using System.Collections.Generic;
using snake.game.model;
using protobuf;
using Google.Protobuf;
using snake.gameconfig.quests;
namespace snake.gameconfig.quests {
/// <summary>
/// A quest template with no fields beyond those of QuestTemplate, so its sub-message is empty and
/// all of its encoding is done by the base class.
/// </summary>
public class OpenGachasQuestTemplate : QuestTemplate, IMessage<OpenGachasQuestTemplate>, IMessage, IEquatable<OpenGachasQuestTemplate>, IDeepCloneable<OpenGachasQuestTemplate> {
  public OpenGachasQuestTemplate() { }
  /// <summary>
  /// Copies each field of other: scalars and strings are assigned, while the two lists go through
  /// Cloner rather than being assigned directly. A null other throws on the first field access.
  /// </summary>
  public OpenGachasQuestTemplate(OpenGachasQuestTemplate other) : this() {
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards = Cloner.Clone(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay = Cloner.CloneImmutables(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
  }
  public OpenGachasQuestTemplate Clone() {
    return new OpenGachasQuestTemplate(this);
  }
  public override object CloneMessage() {
    // The untyped override reached through the base class; it builds the same copy as Clone.
    return new OpenGachasQuestTemplate(this);
  }
  public override bool Equals(object other) {
    // The as cast yields null for any object that is not this exact kind, so a template of another
    // kind compares unequal even when every shared field matches.
    return Equals(other as OpenGachasQuestTemplate);
  }
  /// <summary>
  /// Compares fields in declaration order and returns at the first difference; strings and lists go
  /// through Comparator, while the enum, int and bool are compared directly.
  /// </summary>
  public bool Equals(OpenGachasQuestTemplate other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals(id, other.id)) return false;
    if (questType != other.questType) return false;
    if (amountRequired != other.amountRequired) return false;
    if (!Comparator.Equals(rewards, other.rewards)) return false;
    if (isOneTimeQuest != other.isOneTimeQuest) return false;
    if (!Comparator.Equals(requiredCompletedQuestsToDisplay, other.requiredCompletedQuestsToDisplay)) return false;
    if (!Comparator.Equals(textId, other.textId)) return false;
    return true;
  }
  /// <summary>
  /// Fields at their default values are left out, so null and empty strings hash alike. Each list
  /// adds a hash built from its elements.
  /// </summary>
  public override int GetHashCode() {
    // With every field at its default, the result is 1 XOR the values Comparator gives for the two
    // lists.
    int hash = 1;
    if (id != null && id.Length != 0) hash ^= id.GetHashCode();
    if (questType != global::snake.gameconfig.quests.QuestType.Unknown) hash ^= questType.GetHashCode();
    if (amountRequired != 0) hash ^= amountRequired.GetHashCode();
    hash ^= Comparator.GetHashCode(rewards);
    if (isOneTimeQuest != false) hash ^= isOneTimeQuest.GetHashCode();
    hash ^= Comparator.GetHashCode(requiredCompletedQuestsToDisplay);
    if (textId != null && textId.Length != 0) hash ^= textId.GetHashCode();
    return hash;
  }
  /// <summary>
  /// Empty because this kind adds no fields; it must stay in step with CalculateSubMessageSize,
  /// which returns 0.
  /// </summary>
  public override void WriteSubMessageTo(CodedOutputStream output) {
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
    return size;
  }
  /// <summary>
  /// Scalars and strings are overwritten by other's values even when those are defaults, so merging
  /// a template whose id is null sets id to null. Lists are appended with duplicates kept: two
  /// rewards merged with three give five. A null other leaves this unchanged.
  /// </summary>
  public void MergeFrom(OpenGachasQuestTemplate other) {
    if (other == null) {
      return;
    }
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards.AddRange(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay.AddRange(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
  }
  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of the input. Scalars and strings keep the last
  /// value seen, while each occurrence of field 4 or 7 appends to the existing list, so reading
  /// into a used instance adds to its entries. Field 5 and any unlisted number are skipped.
  /// </summary>
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
  switch(WireFormat.GetTagFieldNumber(tag)) {
    default:
      input.SkipLastField();
      break;
    case 1: {
        id = input.ReadString();
        break;
      }
    case 2: {
        // A cast from int to an enum does not validate, so numbers that QuestType does not name
        // are kept as they are.
        questType = (global::snake.gameconfig.quests.QuestType) input.ReadEnum();
        break;
      }
    case 3: {
        amountRequired = input.ReadInt32();
        break;
      }
    case 4: {
        FieldCodec.ReadInto(input, QuestTemplate.rewardsMeta, v => { rewards.Add(v); });
        break;
      }
    case 6: {
        isOneTimeQuest = input.ReadBool();
        break;
      }
    case 7: {
        FieldCodec.ReadInto(input, QuestTemplate.requiredCompletedQuestsToDisplayMeta, v => { requiredCompletedQuestsToDisplay.Add(v); });
        break;
      }
    case 8: {
        textId = input.ReadString();
        break;
      }
  }
}
  }
}
/// <summary>
/// Returns a template with all fields at their defaults, ready for ReadFrom to fill.
/// </summary>
public class OpenGachasQuestTemplateCreator : InstanceCreator {
  public OpenGachasQuestTemplateCreator() { }
  public object NewInstance() {
  return new OpenGachasQuestTemplate();
  }
}
}

namespace snake.gameconfig.quests {
/// <summary>
/// Base of the quest templates. It owns the shared fields and encodes them under numbers 1 to 4 and
/// 6 to 8, leaving number 5 and any others to subclasses through the abstract sub-message members.
/// </summary>
public abstract class QuestTemplate : IPolyMessage, IMessage {
  /// <summary>
  /// Null means absent and is not written; an empty string is written as a tag plus a zero length,
  /// two bytes in all.
  /// </summary>
  public string id;
  /// <summary>
  /// Unknown is both the default and the value that is never written, so a template read back
  /// without field 2 keeps Unknown.
  /// </summary>
  public QuestType questType = global::snake.gameconfig.quests.QuestType.Unknown;
  /// <summary>
  /// Zero is not written. A value of 300 costs three bytes, a one-byte tag plus a two-byte varint;
  /// a negative value is a ten-byte varint, eleven bytes with its tag.
  /// </summary>
  public int amountRequired = 0;
  /// <summary>
  /// Starts as an empty list so ReadFrom and MergeFrom can append to it straight away.
  /// </summary>
  public List<global::snake.game.model.Currency> rewards = new List<global::snake.game.model.Currency>();
  public bool isOneTimeQuest = false;
  public List<string> requiredCompletedQuestsToDisplay = new List<string>();
  public string textId;
  public abstract void ReadFrom(CodedInputStream input);
  public abstract void WriteSubMessageTo(CodedOutputStream output);
  public abstract int CalculateSubMessageSize();
  public abstract object CloneMessage();
  protected QuestTemplate() { }
  /// <summary>
  /// Builds a placeholder for a type number with no known class. It keeps that number and the raw
  /// bytes, so GetInheritanceType can still report the number.
  /// </summary>
  public static QuestTemplate UnknownInstance(int polyTypeNumber, byte[] data) {
    return new _UnknownQuestTemplate() { _inheritanceType = polyTypeNumber, _inheritanceBytes = data };
  }
  /// <summary>
  /// Stores a value decoded by QuestTemplateFieldReader under its field number and returns true, or
  /// returns false for a number the base does not own, including 5. The casts expect exactly the
  /// types that reader produces, such as an int for 3 and a List of Currency for 4; any other type
  /// throws. The list cases replace the whole list object rather than appending.
  /// </summary>
  public bool SetAbstractMessageField(int fieldNumber, object value) {
    switch (fieldNumber) {
    default:
      return false;
    case 1:
      id = (string) value;
      return true;
    case 2:
      questType = (global::snake.gameconfig.quests.QuestType) value;
      return true;
    case 3:
      amountRequired = (int) value;
      return true;
    case 4:
      rewards = (List<Currency>) value;
      return true;
    case 6:
      isOneTimeQuest = (bool) value;
      return true;
    case 7:
      requiredCompletedQuestsToDisplay = (List<string>) value;
      return true;
    case 8:
      textId = (string) value;
      return true;
    }
  }
  /// <summary>
  /// Shared fields come first and subclass fields after, so field 5 of a spend-currency template
  /// follows field 8 in the output; ReadFrom matches by number, so the order does not matter when
  /// reading.
  /// </summary>
  public void WriteTo(CodedOutputStream output) {
    WriteAbstractMessageTo(output);
    WriteSubMessageTo(output);
  }
  /// <summary>
  /// Writes fields in ascending number order. Each raw tag is the field number times eight plus the
  /// wire type: 10 is field 1 length-delimited, 16 and 24 are fields 2 and 3 as varints, 48 is
  /// field 6 as a varint, and 66 is field 8 length-delimited.
  /// </summary>
  public void WriteAbstractMessageTo(CodedOutputStream output) {
    if (id != null) {
      output.WriteRawTag(10);
      output.WriteString(id);
    }
    if (questType != global::snake.gameconfig.quests.QuestType.Unknown) {
      output.WriteRawTag(16);
      output.WriteEnum((int) questType);
    }
    if (amountRequired != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(amountRequired);
    }
    // The repeated fields are written through FieldCodec, using the static metadata that carries
    // their numbers 4 and 7.
    FieldCodec.WriteTo<global::snake.game.model.Currency>(output, rewardsMeta, rewards);
    if (isOneTimeQuest != false) {
      output.WriteRawTag(48);
      output.WriteBool(isOneTimeQuest);
    }
    FieldCodec.WriteTo(output, requiredCompletedQuestsToDisplayMeta, requiredCompletedQuestsToDisplay);
    if (textId != null) {
      output.WriteRawTag(66);
      output.WriteString(textId);
    }
  }
  /// <summary>
  /// Mirrors WriteTo, the shared part plus the subclass part, so both methods must cover the same
  /// fields.
  /// </summary>
  public int CalculateSize() {
    return CalculateAbstractMessageSize() + CalculateSubMessageSize();
  }
  /// <summary>
  /// Each tag here costs one byte because all these field numbers are below 16. Each condition
  /// matches one in WriteAbstractMessageTo; if a write condition changes and the matching size
  /// condition does not, the computed size will disagree with the bytes written.
  /// </summary>
  public int CalculateAbstractMessageSize() {
    int size = 0;
    if (id != null) {
      size += 1 + CodedOutputStream.ComputeStringSize(id);
    }
    if (questType != global::snake.gameconfig.quests.QuestType.Unknown) {
      size += 1 + CodedOutputStream.ComputeEnumSize((int) questType);
    }
    if (amountRequired != 0) {
      size += 1 + CodedOutputStream.ComputeInt32Size(amountRequired);
    }
    size += FieldCodec.CalculateSize(rewardsMeta, rewards);
    if (isOneTimeQuest != false) {
      size += 1 + CodedOutputStream.ComputeBoolSize(isOneTimeQuest);
    }
    size += FieldCodec.CalculateSize(requiredCompletedQuestsToDisplayMeta, requiredCompletedQuestsToDisplay);
    if (textId != null) {
      size += 1 + CodedOutputStream.ComputeStringSize(textId);
    }
    return size;
  }
  /// <summary>
  /// A placeholder from UnknownInstance reports the number it was built with; any other instance
  /// takes the number that PolymorphismRegistry holds for its runtime type.
  /// </summary>
  public int GetInheritanceType() {
    if (this is _UnknownQuestTemplate) {
      return (this as _UnknownQuestTemplate)._inheritanceType;
    }
    return PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
  }
  /// <summary>
  /// Sizes a polymorphic envelope: the type number under field 999999, the sub-message as
  /// length-delimited field 999998, and the shared fields inline. Each of those two tags takes four
  /// bytes, since 999999 times eight lies between 2^21 and 2^28. For a type number below 128 and an
  /// empty sub-message, the envelope adds 4+1+4+1+0 = 10 bytes to the shared size.
  /// </summary>
  public virtual int CalculateTotalPolySize() {
    int size = 0;
    int ty = GetInheritanceType();
  size += CodedOutputStream.ComputeTagSize(999999) + CodedOutputStream.ComputeInt32Size(ty);
    size += CodedOutputStream.ComputeTagSize(999998);
    int sub_size = CalculateSubMessageSize();
    size += CodedOutputStream.ComputeInt32Size(sub_size) + sub_size;
    size += CalculateAbstractMessageSize();
    return size;
  }
  /// <summary>
  /// The base writer, the subclass readers and QuestTemplateFieldReader all use this, so they agree
  /// on field 4, its length-delimited wire type and a codec that creates a new Currency for each
  /// element read.
  /// </summary>
  public static FieldMeta<global::snake.game.model.Currency> rewardsMeta = new FieldMeta<global::snake.game.model.Currency>(false, 4, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<global::snake.game.model.Currency>(delegate() { return new global::snake.game.model.Currency(); }));
  /// <summary>
  /// The counterpart for field 7, whose elements are decoded as strings.
  /// </summary>
  public static FieldMeta<string> requiredCompletedQuestsToDisplayMeta = new FieldMeta<string>(false, 7, Google.Protobuf.WireFormat.WireType.LengthDelimited, new StringMessageCodec());
}
/// <summary>
/// Decodes one shared field without needing an instance and returns the value boxed in an
/// IPolyFieldValue; the value types match the casts in SetAbstractMessageField.
/// </summary>
public class QuestTemplateFieldReader : IPolyMessageFieldReader {
  public QuestTemplateFieldReader() { }
  public IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
    IPolyFieldValue value = new IPolyFieldValue(fieldNumber);
    switch (fieldNumber) {
      // Field 5 and unknown numbers are skipped and flagged ignore, so the caller knows value
      // holds nothing.
      default:
        input.SkipLastField();
        value.ignore = true;
        break;
      case 1: {
          string r = null;
          r = input.ReadString();
          value.value = r;
          break;
        }
      case 2: {
          global::snake.gameconfig.quests.QuestType r = global::snake.gameconfig.quests.QuestType.Unknown;
          r = (global::snake.gameconfig.quests.QuestType) input.ReadEnum();
          value.value = r;
          break;
        }
      case 3: {
          int r = 0;
          r = input.ReadInt32();
          value.value = r;
          break;
        }
      case 4: {
          // Each call builds a new list holding only the elements of this one occurrence of field
          // 4, whereas ReadFrom appends to the instance's list.
          List<global::snake.game.model.Currency> r = new List<global::snake.game.model.Currency>();
          FieldCodec.ReadInto(input, QuestTemplate.rewardsMeta, v => { r.Add(v); });
          value.value = r;
          break;
        }
      case 6: {
          bool r = false;
          r = input.ReadBool();
          value.value = r;
          break;
        }
      case 7: {
          List<string> r = new List<string>();
          FieldCodec.ReadInto(input, QuestTemplate.requiredCompletedQuestsToDisplayMeta, v => { r.Add(v); });
          value.value = r;
          break;
        }
      case 8: {
          string r = null;
          r = input.ReadString();
          value.value = r;
          break;
        }
  }
    return value;
  }
  /// <summary>
  /// The reader holds no state, so this one shared instance can serve every caller.
  /// </summary>
  public static QuestTemplateFieldReader instance = new QuestTemplateFieldReader();
  /// <summary>
  /// Names the base class whose shared fields this reader decodes.
  /// </summary>
  public Type GetAbstractionType() { return typeof(QuestTemplate); }
}
}

namespace snake.gameconfig.quests {
/// <summary>
/// The one template in this file with a field of its own, currencyId under number 5, which the base
/// leaves free.
/// </summary>
public class SpendCurrecnyQuestTemplate : QuestTemplate, IMessage<SpendCurrecnyQuestTemplate>, IMessage, IEquatable<SpendCurrecnyQuestTemplate>, IDeepCloneable<SpendCurrecnyQuestTemplate> {
  /// <summary>
  /// Written only when not null; an empty string still costs a tag byte and a zero length byte.
  /// </summary>
  public string currencyId;
  public SpendCurrecnyQuestTemplate() { }
  /// <summary>
  /// Copies the shared fields the same way the other templates do, then currencyId.
  /// </summary>
  public SpendCurrecnyQuestTemplate(SpendCurrecnyQuestTemplate other) : this() {
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards = Cloner.Clone(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay = Cloner.CloneImmutables(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
    currencyId = other.currencyId;
  }
  public SpendCurrecnyQuestTemplate Clone() {
    return new SpendCurrecnyQuestTemplate(this);
  }
  public override object CloneMessage() {
    return new SpendCurrecnyQuestTemplate(this);
  }
  public override bool Equals(object other) {
    return Equals(other as SpendCurrecnyQuestTemplate);
  }
  public bool Equals(SpendCurrecnyQuestTemplate other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals(id, other.id)) return false;
    if (questType != other.questType) return false;
    if (amountRequired != other.amountRequired) return false;
    if (!Comparator.Equals(rewards, other.rewards)) return false;
    if (isOneTimeQuest != other.isOneTimeQuest) return false;
    if (!Comparator.Equals(requiredCompletedQuestsToDisplay, other.requiredCompletedQuestsToDisplay)) return false;
    if (!Comparator.Equals(textId, other.textId)) return false;
    if (!Comparator.Equals(currencyId, other.currencyId)) return false;
    return true;
  }
  /// <summary>
  /// Same scheme as the other templates, with currencyId also left out when null or empty.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (id != null && id.Length != 0) hash ^= id.GetHashCode();
    if (questType != global::snake.gameconfig.quests.QuestType.Unknown) hash ^= questType.GetHashCode();
    if (amountRequired != 0) hash ^= amountRequired.GetHashCode();
    hash ^= Comparator.GetHashCode(rewards);
    if (isOneTimeQuest != false) hash ^= isOneTimeQuest.GetHashCode();
    hash ^= Comparator.GetHashCode(requiredCompletedQuestsToDisplay);
    if (textId != null && textId.Length != 0) hash ^= textId.GetHashCode();
    if (currencyId != null && currencyId.Length != 0) hash ^= currencyId.GetHashCode();
    return hash;
  }
  /// <summary>
  /// Tag 42 is field 5 length-delimited, five times eight plus 2.
  /// </summary>
  public override void WriteSubMessageTo(CodedOutputStream output) {
    if (currencyId != null) {
      output.WriteRawTag(42);
      output.WriteString(currencyId);
    }
  }
  /// <summary>
  /// Must match WriteSubMessageTo: one tag byte plus the length-prefixed string size when
  /// currencyId is set, and 0 otherwise.
  /// </summary>
  public override int CalculateSubMessageSize() {
    int size = 0;
    if (currencyId != null) {
      size += 1 + CodedOutputStream.ComputeStringSize(currencyId);
    }
    return size;
  }
  /// <summary>
  /// Same overwrite-and-append rules as the other MergeFrom methods; currencyId is overwritten as
  /// well, null included.
  /// </summary>
  public void MergeFrom(SpendCurrecnyQuestTemplate other) {
    if (other == null) {
      return;
    }
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards.AddRange(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay.AddRange(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
    currencyId = other.currencyId;
  }
  /// <summary>
  /// The same loop as the other templates with an extra case for field 5; the order of the cases in
  /// the switch has no effect.
  /// </summary>
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
  switch(WireFormat.GetTagFieldNumber(tag)) {
    default:
      input.SkipLastField();
      break;
    case 1: {
        id = input.ReadString();
        break;
      }
    case 2: {
        questType = (global::snake.gameconfig.quests.QuestType) input.ReadEnum();
        break;
      }
    case 3: {
        amountRequired = input.ReadInt32();
        break;
      }
    case 4: {
        FieldCodec.ReadInto(input, QuestTemplate.rewardsMeta, v => { rewards.Add(v); });
        break;
      }
    case 6: {
        isOneTimeQuest = input.ReadBool();
        break;
      }
    case 7: {
        FieldCodec.ReadInto(input, QuestTemplate.requiredCompletedQuestsToDisplayMeta, v => { requiredCompletedQuestsToDisplay.Add(v); });
        break;
      }
    case 8: {
        textId = input.ReadString();
        break;
      }
    case 5: {
        currencyId = input.ReadString();
        break;
      }
  }
}
  }
}
/// <summary>
/// Creates an empty spend-currency template with currencyId null.
/// </summary>
public class SpendCurrecnyQuestTemplateCreator : InstanceCreator {
  public SpendCurrecnyQuestTemplateCreator() { }
  public object NewInstance() {
  return new SpendCurrecnyQuestTemplate();
  }
}
}

namespace snake.gameconfig.quests {
/// <summary>
/// Adds no fields, so it differs from OpenGachasQuestTemplate only by type: Equals rejects other
/// kinds, and GetInheritanceType reports the number registered for this class.
/// </summary>
public class UnlockCharacterQuestTemplate : QuestTemplate, IMessage<UnlockCharacterQuestTemplate>, IMessage, IEquatable<UnlockCharacterQuestTemplate>, IDeepCloneable<UnlockCharacterQuestTemplate> {
  public UnlockCharacterQuestTemplate() { }
  public UnlockCharacterQuestTemplate(UnlockCharacterQuestTemplate other) : this() {
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards = Cloner.Clone(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay = Cloner.CloneImmutables(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
  }
  public UnlockCharacterQuestTemplate Clone() {
    return new UnlockCharacterQuestTemplate(this);
  }
  public override object CloneMessage() {
    return new UnlockCharacterQuestTemplate(this);
  }
  public override bool Equals(object other) {
    return Equals(other as UnlockCharacterQuestTemplate);
  }
  public bool Equals(UnlockCharacterQuestTemplate other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals(id, other.id)) return false;
    if (questType != other.questType) return false;
    if (amountRequired != other.amountRequired) return false;
    if (!Comparator.Equals(rewards, other.rewards)) return false;
    if (isOneTimeQuest != other.isOneTimeQuest) return false;
    if (!Comparator.Equals(requiredCompletedQuestsToDisplay, other.requiredCompletedQuestsToDisplay)) return false;
    if (!Comparator.Equals(textId, other.textId)) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    if (id != null && id.Length != 0) hash ^= id.GetHashCode();
    if (questType != global::snake.gameconfig.quests.QuestType.Unknown) hash ^= questType.GetHashCode();
    if (amountRequired != 0) hash ^= amountRequired.GetHashCode();
    hash ^= Comparator.GetHashCode(rewards);
    if (isOneTimeQuest != false) hash ^= isOneTimeQuest.GetHashCode();
    hash ^= Comparator.GetHashCode(requiredCompletedQuestsToDisplay);
    if (textId != null && textId.Length != 0) hash ^= textId.GetHashCode();
    return hash;
  }
  /// <summary>
  /// Empty sub-message; CalculateSubMessageSize returns 0 to match.
  /// </summary>
  public override void WriteSubMessageTo(CodedOutputStream output) {
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
    return size;
  }
  /// <summary>
  /// Scalars are overwritten and the two lists are appended, as in the other templates.
  /// </summary>
  public void MergeFrom(UnlockCharacterQuestTemplate other) {
    if (other == null) {
      return;
    }
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards.AddRange(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay.AddRange(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
  }
  /// <summary>
  /// Reads the shared fields only; a field 5 in the input is skipped.
  /// </summary>
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
  switch(WireFormat.GetTagFieldNumber(tag)) {
    default:
      input.SkipLastField();
      break;
    case 1: {
        id = input.ReadString();
        break;
      }
    case 2: {
        questType = (global::snake.gameconfig.quests.QuestType) input.ReadEnum();
        break;
      }
    case 3: {
        amountRequired = input.ReadInt32();
        break;
      }
    case 4: {
        FieldCodec.ReadInto(input, QuestTemplate.rewardsMeta, v => { rewards.Add(v); });
        break;
      }
    case 6: {
        isOneTimeQuest = input.ReadBool();
        break;
      }
    case 7: {
        FieldCodec.ReadInto(input, QuestTemplate.requiredCompletedQuestsToDisplayMeta, v => { requiredCompletedQuestsToDisplay.Add(v); });
        break;
      }
    case 8: {
        textId = input.ReadString();
        break;
      }
  }
}
  }
}
/// <summary>
/// Creates an empty unlock-character template.
/// </summary>
public class UnlockCharacterQuestTemplateCreator : InstanceCreator {
  public UnlockCharacterQuestTemplateCreator() { }
  public object NewInstance() {
  return new UnlockCharacterQuestTemplate();
  }
}
}

namespace snake.gameconfig.quests {
/// <summary>
/// Another template with no fields of its own, told apart from the others only by its class and its
/// registered type number.
/// </summary>
public class WinPvPBattlesQuestTemplate : QuestTemplate, IMessage<WinPvPBattlesQuestTemplate>, IMessage, IEquatable<WinPvPBattlesQuestTemplate>, IDeepCloneable<WinPvPBattlesQuestTemplate> {
  public WinPvPBattlesQuestTemplate() { }
  public WinPvPBattlesQuestTemplate(WinPvPBattlesQuestTemplate other) : this() {
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards = Cloner.Clone(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay = Cloner.CloneImmutables(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
  }
  public WinPvPBattlesQuestTemplate Clone() {
    return new WinPvPBattlesQuestTemplate(this);
  }
  public override object CloneMessage() {
    return new WinPvPBattlesQuestTemplate(this);
  }
  public override bool Equals(object other) {
    return Equals(other as WinPvPBattlesQuestTemplate);
  }
  public bool Equals(WinPvPBattlesQuestTemplate other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals(id, other.id)) return false;
    if (questType != other.questType) return false;
    if (amountRequired != other.amountRequired) return false;
    if (!Comparator.Equals(rewards, other.rewards)) return false;
    if (isOneTimeQuest != other.isOneTimeQuest) return false;
    if (!Comparator.Equals(requiredCompletedQuestsToDisplay, other.requiredCompletedQuestsToDisplay)) return false;
    if (!Comparator.Equals(textId, other.textId)) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    if (id != null && id.Length != 0) hash ^= id.GetHashCode();
    if (questType != global::snake.gameconfig.quests.QuestType.Unknown) hash ^= questType.GetHashCode();
    if (amountRequired != 0) hash ^= amountRequired.GetHashCode();
    hash ^= Comparator.GetHashCode(rewards);
    if (isOneTimeQuest != false) hash ^= isOneTimeQuest.GetHashCode();
    hash ^= Comparator.GetHashCode(requiredCompletedQuestsToDisplay);
    if (textId != null && textId.Length != 0) hash ^= textId.GetHashCode();
    return hash;
  }
  /// <summary>
  /// Empty sub-message; CalculateSubMessageSize returns 0 to match.
  /// </summary>
  public override void WriteSubMessageTo(CodedOutputStream output) {
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
    return size;
  }
  /// <summary>
  /// Scalars are overwritten, even by defaults, and the lists are appended with duplicates kept.
  /// </summary>
  public void MergeFrom(WinPvPBattlesQuestTemplate other) {
    if (other == null) {
      return;
    }
    id = other.id;
    questType = other.questType;
    amountRequired = other.amountRequired;
    rewards.AddRange(other.rewards);
    isOneTimeQuest = other.isOneTimeQuest;
    requiredCompletedQuestsToDisplay.AddRange(other.requiredCompletedQuestsToDisplay);
    textId = other.textId;
  }
  /// <summary>
  /// Reads the shared fields only; field 5 and unknown numbers are skipped.
  /// </summary>
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
  switch(WireFormat.GetTagFieldNumber(tag)) {
    default:
      input.SkipLastField();
      break;
    case 1: {
        id = input.ReadString();
        break;
      }
    case 2: {
        questType = (global::snake.gameconfig.quests.QuestType) input.ReadEnum();
        break;
      }
    case 3: {
        amountRequired = input.ReadInt32();
        break;
      }
    case 4: {
        FieldCodec.ReadInto(input, QuestTemplate.rewardsMeta, v => { rewards.Add(v); });
        break;
      }
    case 6: {
        isOneTimeQuest = input.ReadBool();
        break;
      }
    case 7: {
        FieldCodec.ReadInto(input, QuestTemplate.requiredCompletedQuestsToDisplayMeta, v => { requiredCompletedQuestsToDisplay.Add(v); });
        break;
      }
    case 8: {
        textId = input.ReadString();
        break;
      }
  }
}
  }
}
/// <summary>
/// Creates an empty PvP-battle template for ReadFrom to fill.
/// </summary>
public class WinPvPBattlesQuestTemplateCreator : InstanceCreator {
  public WinPvPBattlesQuestTemplateCreator() { }
  public object NewInstance() {
  return new WinPvPBattlesQuestTemplate();
  }
}
}
