/*
 * Defines behaviour and condition templates for the snake game config as protocol buffer messages.
 * Each one can copy itself, compare by value, write its fields to a CodedOutputStream, size those
 * fields in advance and read them back while skipping field numbers it does not know.
 * CreateBehaviourTO and CreateBehaviourConditionTO turn a template into a runtime transfer object
 * that keeps a reference to the template instead of copying its values. Within each class,
 * CalculateSubMessageSize must count exactly the bytes WriteSubMessageTo writes, because protobuf
 * length prefixes are computed before the bytes are written. TimerBehaviour nests another
 * BehaviourTemplate and wraps it in PolyMessageBuilder with BehaviourTemplateFieldReader both to
 * write it and to read it back.
 */
using pb = global::Google.Protobuf;

namespace snake.gameconfig.behaviours {
  /// <summary>
  /// Condition with no fields: every instance writes zero bytes, and any two non-null instances are
  /// equal.
  /// </summary>
  public class SnakeHasRecentlyCollidedConditionTemplate : BehaviourConditionTemplate, pb::IMessage<SnakeHasRecentlyCollidedConditionTemplate>, System.IEquatable<SnakeHasRecentlyCollidedConditionTemplate>, pb::IDeepCloneable<SnakeHasRecentlyCollidedConditionTemplate> {
    public SnakeHasRecentlyCollidedConditionTemplate() {
    }
    public SnakeHasRecentlyCollidedConditionTemplate(SnakeHasRecentlyCollidedConditionTemplate other) : this() {
    }

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      // The transfer object holds this template by reference, so later changes to the template can
      // be seen through its template field.
      return new snake.model.SnakeHasRecentlyCollidedConditionTO {
        template = this
      };
    }

    public SnakeHasRecentlyCollidedConditionTemplate Clone() {
      return new SnakeHasRecentlyCollidedConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new SnakeHasRecentlyCollidedConditionTemplate(this);
    }

    public override bool Equals(object other) {
      // The `as` cast gives null for any other type, so the typed overload returns false for it.
      return Equals(other as SnakeHasRecentlyCollidedConditionTemplate);
    }

    public bool Equals(SnakeHasRecentlyCollidedConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no fields to compare, any non-null instance of this class counts as equal once the
      // null check has passed.
      return true;
    }

    public override int GetHashCode() {
      // A constant seed keeps hashing consistent with Equals, which treats all instances as equal.
      int hash = 1;
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(SnakeHasRecentlyCollidedConditionTemplate other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Every field is skipped
      // here, so bytes from a schema with more fields still parse.
      while ((tag = input.ReadTag()) != 0) {
        var field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch (field_number) {
          default: {
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }

  public class SnakeLengthIsLessThanConditionTemplate : BehaviourConditionTemplate, pb::IMessage<SnakeLengthIsLessThanConditionTemplate>, System.IEquatable<SnakeLengthIsLessThanConditionTemplate>, pb::IDeepCloneable<SnakeLengthIsLessThanConditionTemplate> {
    /// <summary>
    /// Read back from field number 100. The default 0 is never written, so a missing field reads
    /// back as 0.
    /// </summary>
    public int length;

    public SnakeLengthIsLessThanConditionTemplate() {
    }
    public SnakeLengthIsLessThanConditionTemplate(SnakeLengthIsLessThanConditionTemplate other) : this() {
      length = other.length;
    }

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      return new snake.model.SnakeLengthIsLessThanConditionTO {
        template = this
      };
    }

    public SnakeLengthIsLessThanConditionTemplate Clone() {
      return new SnakeLengthIsLessThanConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new SnakeLengthIsLessThanConditionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SnakeLengthIsLessThanConditionTemplate);
    }

    public bool Equals(SnakeLengthIsLessThanConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // length is the only field, so it decides equality on its own.
      if (length != other.length) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // XORs the field's hash into the seed 1 and skips zero, so a default instance hashes to 1.
      // For example, length 5 gives 1 ^ 5 = 4.
      if (length != 0) hash ^= length.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (length != 0) {
        // The tag is 800: field 100 shifted left three bits, with wire type 0 (varint). As a
        // varint it takes two bytes, low seven bits first: 800 = 32 + 6 * 128, so the first byte
        // is 32 with the continuation bit added (160) and the second is 6.
        output.WriteRawTag(160, 6);
        output.WriteInt32(length);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (length != 0) {
        // 2 counts the two tag bytes written above. ComputeInt32Size adds the varint length of the
        // value, which is ten bytes for any negative int.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(length);
      }
      return size;
    }

    public void MergeFrom(SnakeLengthIsLessThanConditionTemplate other) {
      if (other == null) {
        return;
      }
      // Copies length even when the other instance holds 0, so the result always takes the other's
      // value.
      length = other.length;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        var field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch (field_number) {
          // Matches on the field number only; the wire type bits of the tag are not checked before
          // ReadInt32.
          case 100: {
            length = input.ReadInt32();
            break;
          }
          default: {
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Action template with no fields; its whole serialised form is empty.
  /// </summary>
  public class StationaryActionTemplate : BehaviourTemplate, pb::IMessage<StationaryActionTemplate>, System.IEquatable<StationaryActionTemplate>, pb::IDeepCloneable<StationaryActionTemplate> {
    public StationaryActionTemplate() {
    }
    public StationaryActionTemplate(StationaryActionTemplate other) : this() {
    }

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // The transfer object keeps a reference to this template, not a copy.
      return new snake.model.StationaryActionTO {
        template = this
      };
    }

    public StationaryActionTemplate Clone() {
      return new StationaryActionTemplate(this);
    }

    public override object CloneMessage() {
      return new StationaryActionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as StationaryActionTemplate);
    }

    public bool Equals(StationaryActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(StationaryActionTemplate other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        var field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch (field_number) {
          default: {
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }

  public class TimerBehaviour : BehaviourTemplate, pb::IMessage<TimerBehaviour>, System.IEquatable<TimerBehaviour>, pb::IDeepCloneable<TimerBehaviour> {
    /// <summary>
    /// Written as field 1. Zero is the default and is left out of the stream.
    /// </summary>
    public int timeToWait;
    /// <summary>
    /// Nested behaviour, written as field 2. It may be null in the message, but CreateBehaviourTO
    /// needs it to be set.
    /// </summary>
    public BehaviourTemplate behaviour;

    public TimerBehaviour() {
    }
    public TimerBehaviour(TimerBehaviour other) : this() {
      timeToWait = other.timeToWait;
      if (other.behaviour != null) {
        // Deep-copies the nested behaviour, so the copy and the source never share it.
        behaviour = protobuf.Cloner.Clone(other.behaviour);
      } else {
        behaviour = null;
      }
    }

    /// <summary>
    /// Builds the nested transfer object right away by calling behaviour.CreateBehaviourTO. A null
    /// behaviour makes this throw NullReferenceException.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      return new snake.model.TimerBehaviourTO {
        template = this,
        behaviour = behaviour.CreateBehaviourTO()
      };
    }

    public TimerBehaviour Clone() {
      return new TimerBehaviour(this);
    }

    public override object CloneMessage() {
      return new TimerBehaviour(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TimerBehaviour);
    }

    public bool Equals(TimerBehaviour other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (timeToWait != other.timeToWait) return false;
      // Nested behaviours are compared through protobuf.Comparator rather than ==, so two separate
      // but equal copies can match.
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (timeToWait != 0) hash ^= timeToWait.GetHashCode();
      // The nested behaviour's own hash is XORed in, so its fields affect the result. A null
      // behaviour adds nothing.
      if (behaviour != null) hash ^= behaviour.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (timeToWait != 0) {
        // Tag 8 is field 1 shifted left three bits, with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(timeToWait);
      }
      if (behaviour != null) {
        // Tag 18 is field 2 shifted left three bits, with wire type 2 (length-delimited).
        // WriteMessage puts the byte length of the wrapped behaviour in front of it. ReadFrom
        // reads it back with a wrapper built from the same reader instance.
        output.WriteRawTag(18);
        output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourTemplate>(behaviour, BehaviourTemplateFieldReader.instance));
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (timeToWait != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(timeToWait);
      }
      if (behaviour != null) {
        // 1 counts the single tag byte. ComputeMessageSize includes the length prefix. A fresh
        // wrapper is built here, separate from the one WriteSubMessageTo creates.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourTemplate>(behaviour, BehaviourTemplateFieldReader.instance));
      }
      return size;
    }

    public void MergeFrom(TimerBehaviour other) {
      if (other == null) {
        return;
      }
      // Always overwritten, even by 0.
      timeToWait = other.timeToWait;
      // The nested behaviour is replaced only when the other instance has one. A null there keeps
      // the current behaviour. The replacement is a deep clone, not the other's object.
      if (other.behaviour != null) {
        behaviour = protobuf.Cloner.Clone(other.behaviour);
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        var field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch (field_number) {
          case 1: {
            timeToWait = input.ReadInt32();
            break;
          }
          case 2: {
            // The wrapper is created empty, and ReadMessage fills it from the length-delimited
            // bytes. If field 2 appears twice, the later occurrence replaces the earlier one
            // instead of merging with it.
            var reader = new protobuf.PolyMessageBuilder<BehaviourTemplate>(BehaviourTemplateFieldReader.instance);
            input.ReadMessage(reader);
            // GetMessage returns an object, so it is cast back to the base template type. The
            // concrete subtype is whatever the reader produced.
            behaviour = (BehaviourTemplate)reader.GetMessage();
            break;
          }
          default: {
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }

  public class TurnTo : BehaviourTemplate, pb::IMessage<TurnTo>, System.IEquatable<TurnTo>, pb::IDeepCloneable<TurnTo> {
    /// <summary>
    /// Written as field 1. An enum value of 0 is the default and is not serialised.
    /// </summary>
    public Direction direction;

    public TurnTo() {
    }
    public TurnTo(TurnTo other) : this() {
      direction = other.direction;
    }

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      return new snake.model.TurnToActionTO {
        template = this
      };
    }

    public TurnTo Clone() {
      return new TurnTo(this);
    }

    public override object CloneMessage() {
      return new TurnTo(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TurnTo);
    }

    public bool Equals(TurnTo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (direction != other.direction) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Enum values compare against 0 through their numeric value, matching the check in
      // WriteSubMessageTo.
      if (direction != 0) hash ^= direction.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (direction != 0) {
        output.WriteRawTag(8);
        // Enums go on the wire as the varint of their int value, under tag 8 (field 1, varint).
        output.WriteEnum((int) direction);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (direction != 0) {
        // One tag byte plus the varint size of the enum's numeric value.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) direction);
      }
      return size;
    }

    public void MergeFrom(TurnTo other) {
      if (other == null) {
        return;
      }
      // Copies direction even when the other instance holds the default value.
      direction = other.direction;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        var field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch (field_number) {
          case 1: {
            // The cast accepts any int, so a number with no named Direction member is still stored
            // as it is.
            direction = (Direction) input.ReadEnum();
            break;
          }
          default: {
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Action template with no fields. Any two non-null instances are equal and hash to 1.
  /// </summary>
  public class TurnWhenHeroCollisionActionTemplate : BehaviourTemplate, pb::IMessage<TurnWhenHeroCollisionActionTemplate>, System.IEquatable<TurnWhenHeroCollisionActionTemplate>, pb::IDeepCloneable<TurnWhenHeroCollisionActionTemplate> {
    public TurnWhenHeroCollisionActionTemplate() {
    }
    public TurnWhenHeroCollisionActionTemplate(TurnWhenHeroCollisionActionTemplate other) : this() {
    }

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // Only a reference to this template is passed on; no values are copied.
      return new snake.model.TurnWhenHeroCollisionActionTO {
        template = this
      };
    }

    public TurnWhenHeroCollisionActionTemplate Clone() {
      return new TurnWhenHeroCollisionActionTemplate(this);
    }

    public override object CloneMessage() {
      return new TurnWhenHeroCollisionActionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TurnWhenHeroCollisionActionTemplate);
    }

    public bool Equals(TurnWhenHeroCollisionActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(TurnWhenHeroCollisionActionTemplate other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Every field number falls through to SkipLastField, because this message defines no fields.
      while ((tag = input.ReadTag()) != 0) {
        var field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch (field_number) {
          default: {
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Action template with no fields, built the same way as the other field-less templates above.
  /// </summary>
  public class TurnWhenStaticCollisionActionTemplate : BehaviourTemplate, pb::IMessage<TurnWhenStaticCollisionActionTemplate>, System.IEquatable<TurnWhenStaticCollisionActionTemplate>, pb::IDeepCloneable<TurnWhenStaticCollisionActionTemplate> {
    public TurnWhenStaticCollisionActionTemplate() {
    }
    public TurnWhenStaticCollisionActionTemplate(TurnWhenStaticCollisionActionTemplate other) : this() {
    }

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // The transfer object keeps this template by reference.
      return new snake.model.TurnWhenStaticCollisionActionTO {
        template = this
      };
    }

    public TurnWhenStaticCollisionActionTemplate Clone() {
      return new TurnWhenStaticCollisionActionTemplate(this);
    }

    public override object CloneMessage() {
      return new TurnWhenStaticCollisionActionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TurnWhenStaticCollisionActionTemplate);
    }

    public bool Equals(TurnWhenStaticCollisionActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(TurnWhenStaticCollisionActionTemplate other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input and skips every field it meets.
      while ((tag = input.ReadTag()) != 0) {
        var field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch (field_number) {
          default: {
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }
}
