/*
 * Defines behaviour-tree configuration nodes that are written to and read from the protobuf wire
 * format and then turned into runtime model objects. Composite nodes hold a list of child
 * templates, RandomBehaviour wraps a single child with an integer probability, and the condition
 * templates carry scalar parameters under field numbers 100 to 102. Children are polymorphic, so
 * each child read or write goes through PolyMessageBuilder or PolyMessageClassCodec, both built
 * over the shared BehaviourTemplateFieldReader.instance. CreateBehaviourTO converts a node and
 * then its children, and each converted object keeps a reference back to the template that
 * produced it. Encoding and hashing both skip fields that hold their default value, so an absent
 * field decodes back to that default. Warnings 1591 and 0612 are turned off for the whole file and
 * turned back on at its end.
 */
#pragma warning disable 1591, 0612
using pb = global::Google.Protobuf;

namespace snake.gameconfig.behaviours {
  /// <summary>
  /// Node with one child template and a probability, encoded as fields 2 and 3. No field 1 is read
  /// or written here.
  /// </summary>
  public class RandomBehaviour : BehaviourTemplate, pb::IMessage<RandomBehaviour>, System.IEquatable<RandomBehaviour>, pb::IDeepCloneable<RandomBehaviour> {

    /// <summary>
    /// Written only when non-zero. Zero is encoded by leaving the field out, and ReadFrom leaves it
    /// at zero when it is absent, so zero survives a round trip. No range is enforced in this
    /// class.
    /// </summary>
    public int probability;
    /// <summary>
    /// The single child. It may be null, in which case nothing is written for field 3, but
    /// CreateBehaviourTO requires it to be set.
    /// </summary>
    public BehaviourTemplate behaviour;

    public RandomBehaviour()  {
    }

    /// <summary>
    /// Dereferences other directly, so a null source throws NullReferenceException. The child is
    /// copied through Cloner.Clone only when present, and otherwise stays null.
    /// </summary>
    public RandomBehaviour(RandomBehaviour other) : this() {
      probability = other.probability;
      if (other.behaviour != null) {
        behaviour = protobuf.Cloner.Clone(other.behaviour);
      }
    }

    /// <summary>
    /// Converts this node into a RandomBehaviourTO pointing back at this template, then recursively
    /// converts the child. A null child makes the nested call throw.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      return new snake.model.RandomBehaviourTO() {
        template = this,
        behaviour = behaviour.CreateBehaviourTO(),
      };
    }

    public RandomBehaviour Clone() {
      return new RandomBehaviour(this);
    }

    /// <summary>
    /// Performs the same copy as Clone but returns object, for callers that hold the node only
    /// through its base type.
    /// </summary>
    public override object CloneMessage() {
      return new RandomBehaviour(this);
    }

    /// <summary>
    /// The as-cast yields null for any other type, including other BehaviourTemplate subclasses, so
    /// such comparisons end in the null check and return false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as RandomBehaviour);
    }

    public bool Equals(RandomBehaviour other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (probability != other.probability) return false;
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each field that differs from its default, the same fields the
    /// encoder skips. For example, probability 0 with no child hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (probability != 0) hash ^= probability.GetHashCode();
      if (behaviour != null) hash ^= behaviour.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (probability != 0) {
        // Tag 16 is (2 << 3) | 0, meaning field 2 with the varint wire type. This is the field
        // ReadFrom handles under case 2.
        output.WriteRawTag(16);
        output.WriteInt32(probability);
      }
      if (behaviour != null) {
        // Tag 26 is (3 << 3) | 2, meaning field 3 as length-delimited, because the nested child is
        // written behind its length.
        output.WriteRawTag(26);
        // The child is written through a PolyMessageBuilder over the same field reader that
        // ReadFrom uses, so writing and reading agree on the nested layout.
        output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourTemplate>(behaviour, BehaviourTemplateFieldReader.instance));
      }
    }

    /// <summary>
    /// Must return exactly the number of bytes WriteSubMessageTo emits, branch for branch, where
    /// each one-byte tag adds 1. For example, probability 5 costs 1 + 1 = 2 bytes. A negative
    /// probability costs 1 + 10, because protobuf sign-extends negative int32 varints to ten bytes.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (probability != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(probability);
      }
      if (behaviour != null) {
        // Builds a separate builder around the same child, and ComputeMessageSize counts the
        // length prefix together with the nested body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourTemplate>(behaviour, BehaviourTemplateFieldReader.instance));
      }
      return size;
    }

    /// <summary>
    /// A null source does nothing. Probability is copied unconditionally, so a zero in the source
    /// overwrites a non-zero value here. The child is replaced by a clone only when the source has
    /// one, and the current child is kept otherwise.
    /// </summary>
    public void MergeFrom(RandomBehaviour other) {
      if (other == null) {
        return;
      }
      probability = other.probability;
      if (other.behaviour != null) {
        behaviour = protobuf.Cloner.Clone(other.behaviour);
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. Fields may arrive in any order, and a later occurrence of a scalar field overwrites
      // an earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          // Unmatched field numbers, field 1 among them, are skipped so that extra data in the
          // stream does not stop decoding.
          input.SkipLastField();
          break;
          case 2: {
            probability = input.ReadInt32();
            break;
          }
          case 3: {
            // A fresh builder is made for each occurrence. ReadMessage consumes the length prefix
            // and the nested bytes into it, and the decoded child replaces any earlier one.
            protobuf.PolyMessageBuilder<BehaviourTemplate> builder = new protobuf.PolyMessageBuilder<BehaviourTemplate>(BehaviourTemplateFieldReader.instance);
            input.ReadMessage(builder);
            behaviour  = builder.GetMessage();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Node holding an ordered list of child templates in repeated field 1. Its layout and code match
  /// the three list nodes that follow; only the model type built in CreateBehaviourTO differs.
  /// </summary>
  public class RandomSelectorBehaviour : BehaviourTemplate, pb::IMessage<RandomSelectorBehaviour>, System.IEquatable<RandomSelectorBehaviour>, pb::IDeepCloneable<RandomSelectorBehaviour> {
    /// <summary>
    /// Static and shared by every instance. The field number 1 and the length-delimited wire type
    /// here must agree with case 1 in ReadFrom, and the codec uses the same polymorphic field
    /// reader as RandomBehaviour.
    /// </summary>
    public static protobuf.FieldMeta<BehaviourTemplate> behaviourMeta = new protobuf.FieldMeta<BehaviourTemplate>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourTemplate>(BehaviourTemplateFieldReader.instance)); 

    /// <summary>
    /// Initialised inline so it is never null after the default constructor; the copy constructor
    /// then replaces it.
    /// </summary>
    public System.Collections.Generic.List<BehaviourTemplate> behaviour = new System.Collections.Generic.List<BehaviourTemplate>();

    public RandomSelectorBehaviour()  {
    }

    /// <summary>
    /// Swaps the inline empty list for whatever Cloner.Clone returns for the source list. A null
    /// source throws NullReferenceException.
    /// </summary>
    public RandomSelectorBehaviour(RandomSelectorBehaviour other) : this() {
      behaviour = protobuf.Cloner.Clone(other.behaviour);
    }

    /// <summary>
    /// Converts each child in list order, so the model list keeps the configured order. An empty
    /// list yields an empty, non-null model list.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      snake.model.RandomSelectorBehaviourTO template = new snake.model.RandomSelectorBehaviourTO();
      template.template = this;
      template.behaviour = new System.Collections.Generic.List<snake.model.BehaviourTO>();
      foreach (var i in behaviour) {
        template.behaviour.Add(i.CreateBehaviourTO());
      }
      return template;
    }

    public RandomSelectorBehaviour Clone() {
      return new RandomSelectorBehaviour(this);
    }

    public override object CloneMessage() {
      return new RandomSelectorBehaviour(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RandomSelectorBehaviour);
    }

    public bool Equals(RandomSelectorBehaviour other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= behaviour.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // Writing and size calculation both go through FieldCodec with the same behaviourMeta, which
      // keeps the byte count and the bytes in step.
      protobuf.FieldCodec.WriteTo(output, behaviourMeta, behaviour);
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(behaviourMeta, behaviour);
      return size;
    }

    /// <summary>
    /// Appends the source's children after the existing ones without copying them, so both nodes
    /// then hold the same child instances. Duplicates are kept.
    /// </summary>
    public void MergeFrom(RandomSelectorBehaviour other) {
      if (other == null) {
        return;
      }
      behaviour.AddRange(other.behaviour);
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          case 1: {
            // ReadInto passes each decoded child to the callback. Repeated field-1 records
            // accumulate in arrival order, and because the list is not cleared first, reading into
            // a populated node extends it.
            protobuf.FieldCodec.ReadInto(input, behaviourMeta, v => behaviour.Add(v));
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// List node with the same wire layout as RandomSelectorBehaviour, converted into a
  /// SelectionBehaviourTO.
  /// </summary>
  public class SelectionBehaviour : BehaviourTemplate, pb::IMessage<SelectionBehaviour>, System.IEquatable<SelectionBehaviour>, pb::IDeepCloneable<SelectionBehaviour> {
    /// <summary>
    /// Its own static copy of the list field description, configured exactly like the one in
    /// RandomSelectorBehaviour.
    /// </summary>
    public static protobuf.FieldMeta<BehaviourTemplate> behaviourMeta = new protobuf.FieldMeta<BehaviourTemplate>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourTemplate>(BehaviourTemplateFieldReader.instance)); 

    public System.Collections.Generic.List<BehaviourTemplate> behaviour = new System.Collections.Generic.List<BehaviourTemplate>();

    public SelectionBehaviour()  {
    }

    public SelectionBehaviour(SelectionBehaviour other) : this() {
      behaviour = protobuf.Cloner.Clone(other.behaviour);
    }

    /// <summary>
    /// Preserves child order when building the model list, which matters if the consumer evaluates
    /// children in sequence.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      snake.model.SelectionBehaviourTO template = new snake.model.SelectionBehaviourTO();
      template.template = this;
      template.behaviour = new System.Collections.Generic.List<snake.model.BehaviourTO>();
      foreach (var i in behaviour) {
        template.behaviour.Add(i.CreateBehaviourTO());
      }
      return template;
    }

    public SelectionBehaviour Clone() {
      return new SelectionBehaviour(this);
    }

    public override object CloneMessage() {
      return new SelectionBehaviour(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SelectionBehaviour);
    }

    public bool Equals(SelectionBehaviour other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= behaviour.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, behaviourMeta, behaviour);
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(behaviourMeta, behaviour);
      return size;
    }

    /// <summary>
    /// Shares child references with the source instead of cloning them; an empty source leaves the
    /// list unchanged.
    /// </summary>
    public void MergeFrom(SelectionBehaviour other) {
      if (other == null) {
        return;
      }
      behaviour.AddRange(other.behaviour);
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          case 1: {
            // Appends each decoded child, so several field-1 records build the list in stream
            // order.
            protobuf.FieldCodec.ReadInto(input, behaviourMeta, v => behaviour.Add(v));
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// List node with the same wire layout as the other list nodes, converted into a
  /// SequencialAlwaysBehaviourTO.
  /// </summary>
  public class SequencialAlwaysBehaviour : BehaviourTemplate, pb::IMessage<SequencialAlwaysBehaviour>, System.IEquatable<SequencialAlwaysBehaviour>, pb::IDeepCloneable<SequencialAlwaysBehaviour> {
    public static protobuf.FieldMeta<BehaviourTemplate> behaviourMeta = new protobuf.FieldMeta<BehaviourTemplate>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourTemplate>(BehaviourTemplateFieldReader.instance)); 

    public System.Collections.Generic.List<BehaviourTemplate> behaviour = new System.Collections.Generic.List<BehaviourTemplate>();

    public SequencialAlwaysBehaviour()  {
    }

    public SequencialAlwaysBehaviour(SequencialAlwaysBehaviour other) : this() {
      behaviour = protobuf.Cloner.Clone(other.behaviour);
    }

    /// <summary>
    /// Each child is converted recursively, so nested composite children produce nested model
    /// lists.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      snake.model.SequencialAlwaysBehaviourTO template = new snake.model.SequencialAlwaysBehaviourTO();
      template.template = this;
      template.behaviour = new System.Collections.Generic.List<snake.model.BehaviourTO>();
      foreach (var i in behaviour) {
        template.behaviour.Add(i.CreateBehaviourTO());
      }
      return template;
    }

    public SequencialAlwaysBehaviour Clone() {
      return new SequencialAlwaysBehaviour(this);
    }

    public override object CloneMessage() {
      return new SequencialAlwaysBehaviour(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SequencialAlwaysBehaviour);
    }

    public bool Equals(SequencialAlwaysBehaviour other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= behaviour.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, behaviourMeta, behaviour);
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(behaviourMeta, behaviour);
      return size;
    }

    /// <summary>
    /// After this call both nodes reference the same child objects, so a change to one child is
    /// seen through both parents.
    /// </summary>
    public void MergeFrom(SequencialAlwaysBehaviour other) {
      if (other == null) {
        return;
      }
      behaviour.AddRange(other.behaviour);
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          case 1: {
            // Does not clear the list first, so calling ReadFrom twice on one instance
            // concatenates both child lists.
            protobuf.FieldCodec.ReadInto(input, behaviourMeta, v => behaviour.Add(v));
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// List node with the same wire layout as the other list nodes, converted into a
  /// SequencialUntilFailureBehaviourTO.
  /// </summary>
  public class SequencialUntilFailureBehaviour : BehaviourTemplate, pb::IMessage<SequencialUntilFailureBehaviour>, System.IEquatable<SequencialUntilFailureBehaviour>, pb::IDeepCloneable<SequencialUntilFailureBehaviour> {
    public static protobuf.FieldMeta<BehaviourTemplate> behaviourMeta = new protobuf.FieldMeta<BehaviourTemplate>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourTemplate>(BehaviourTemplateFieldReader.instance)); 

    public System.Collections.Generic.List<BehaviourTemplate> behaviour = new System.Collections.Generic.List<BehaviourTemplate>();

    public SequencialUntilFailureBehaviour()  {
    }

    public SequencialUntilFailureBehaviour(SequencialUntilFailureBehaviour other) : this() {
      behaviour = protobuf.Cloner.Clone(other.behaviour);
    }

    /// <summary>
    /// The model object keeps a reference back to this template alongside its converted children.
    /// </summary>
    public override snake.model.BehaviourTO CreateBehaviourTO() {
      snake.model.SequencialUntilFailureBehaviourTO template = new snake.model.SequencialUntilFailureBehaviourTO();
      template.template = this;
      template.behaviour = new System.Collections.Generic.List<snake.model.BehaviourTO>();
      foreach (var i in behaviour) {
        template.behaviour.Add(i.CreateBehaviourTO());
      }
      return template;
    }

    public SequencialUntilFailureBehaviour Clone() {
      return new SequencialUntilFailureBehaviour(this);
    }

    public override object CloneMessage() {
      return new SequencialUntilFailureBehaviour(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SequencialUntilFailureBehaviour);
    }

    public bool Equals(SequencialUntilFailureBehaviour other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(behaviour, other.behaviour)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= behaviour.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, behaviourMeta, behaviour);
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(behaviourMeta, behaviour);
      return size;
    }

    /// <summary>
    /// Appends without deduplication, so merging a node with itself doubles its children.
    /// </summary>
    public void MergeFrom(SequencialUntilFailureBehaviour other) {
      if (other == null) {
        return;
      }
      behaviour.AddRange(other.behaviour);
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          case 1: {
            // Only field 1 contributes children; any other field is skipped by the default branch.
            protobuf.FieldCodec.ReadInto(input, behaviourMeta, v => behaviour.Add(v));
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Condition with an int32 in field 101 and a string in field 102. Because both numbers are above
  /// 15, each tag takes two bytes.
  /// </summary>
  public class ShouldDashConditionTemplate : BehaviourConditionTemplate, pb::IMessage<ShouldDashConditionTemplate>, System.IEquatable<ShouldDashConditionTemplate>, pb::IDeepCloneable<ShouldDashConditionTemplate> {

    /// <summary>
    /// Omitted from the output when zero, and left at zero when absent on read.
    /// </summary>
    public int minDistanceToNextPathPoint;
    /// <summary>
    /// Null means absent. An empty string is still written, as a tag plus a zero length, because
    /// only null is checked before writing.
    /// </summary>
    public string spellTemplateId;

    public ShouldDashConditionTemplate()  {
    }

    /// <summary>
    /// Strings are immutable, so sharing the reference with the source is enough for an independent
    /// copy.
    /// </summary>
    public ShouldDashConditionTemplate(ShouldDashConditionTemplate other) : this() {
      minDistanceToNextPathPoint = other.minDistanceToNextPathPoint;
      spellTemplateId = other.spellTemplateId;
    }

    /// <summary>
    /// Conditions have no children; the model object only receives a back-reference to this
    /// template.
    /// </summary>
    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      return new snake.model.ShouldDashConditionTO() {
        template = this,
      };
    }

    public ShouldDashConditionTemplate Clone() {
      return new ShouldDashConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new ShouldDashConditionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ShouldDashConditionTemplate);
    }

    public bool Equals(ShouldDashConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (minDistanceToNextPathPoint != other.minDistanceToNextPathPoint) return false;
      if (!protobuf.Comparator.Equals(spellTemplateId, other.spellTemplateId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (minDistanceToNextPathPoint != 0) hash ^= minDistanceToNextPathPoint.GetHashCode();
      // Null and empty identifiers both leave the hash unchanged, so they hash alike.
      if (spellTemplateId != null && spellTemplateId.Length != 0) hash ^= spellTemplateId.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (minDistanceToNextPathPoint != 0) {
        // The bytes 168, 6 form one varint: 168 carries low bits 40 and 6 adds 6 × 128 = 768,
        // giving 808 = (101 << 3) | 0, meaning field 101 as a varint.
        output.WriteRawTag(168, 6);
        output.WriteInt32(minDistanceToNextPathPoint);
      }
      if (spellTemplateId != null) {
        // Likewise 178, 6 gives 50 + 768 = 818 = (102 << 3) | 2, meaning field 102 as
        // length-delimited, as a string requires.
        output.WriteRawTag(178, 6);
        output.WriteString(spellTemplateId);
      }
    }

    /// <summary>
    /// Each present field adds 2 for its tag. For example, an empty spellTemplateId costs 2 + 1 = 3
    /// bytes, and minDistanceToNextPathPoint 300 costs 2 + 2 = 4.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (minDistanceToNextPathPoint != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(minDistanceToNextPathPoint);
      }
      if (spellTemplateId != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(spellTemplateId);
      }
      return size;
    }

    /// <summary>
    /// Both fields are overwritten unconditionally, so a zero distance or a null identifier in the
    /// source replaces the values here.
    /// </summary>
    public void MergeFrom(ShouldDashConditionTemplate other) {
      if (other == null) {
        return;
      }
      minDistanceToNextPathPoint = other.minDistanceToNextPathPoint;
      spellTemplateId = other.spellTemplateId;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          // These case numbers must match the tags written above; a mismatch would send the value
          // to the skip branch.
          case 101: {
            minDistanceToNextPathPoint = input.ReadInt32();
            break;
          }
          case 102: {
            spellTemplateId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Condition with a single int32 parameter in field 100.
  /// </summary>
  public class SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate : BehaviourConditionTemplate, pb::IMessage<SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate>, System.IEquatable<SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate>, pb::IDeepCloneable<SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate> {

    /// <summary>
    /// Omitted from the output when zero, and zero when absent on read.
    /// </summary>
    public int additionalRadiusForLeaderBoundary;

    public SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate()  {
    }

    public SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate(SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate other) : this() {
      additionalRadiusForLeaderBoundary = other.additionalRadiusForLeaderBoundary;
    }

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      return new snake.model.SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO() {
        template = this,
      };
    }

    public SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate Clone() {
      return new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate);
    }

    public bool Equals(SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (additionalRadiusForLeaderBoundary != other.additionalRadiusForLeaderBoundary) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (additionalRadiusForLeaderBoundary != 0) hash ^= additionalRadiusForLeaderBoundary.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (additionalRadiusForLeaderBoundary != 0) {
        // 160, 6 gives 32 + 6 × 128 = 800 = (100 << 3) | 0, meaning field 100 as a varint.
        output.WriteRawTag(160, 6);
        output.WriteInt32(additionalRadiusForLeaderBoundary);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (additionalRadiusForLeaderBoundary != 0) {
        // For example, 300 needs a two-byte varint, so the field costs 2 + 2 = 4 bytes, while 0
        // costs nothing.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(additionalRadiusForLeaderBoundary);
      }
      return size;
    }

    public void MergeFrom(SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate other) {
      if (other == null) {
        return;
      }
      // Overwrites unconditionally, including with zero.
      additionalRadiusForLeaderBoundary = other.additionalRadiusForLeaderBoundary;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          // Reads field 100 as int32; a later occurrence replaces an earlier one.
          case 100: {
            additionalRadiusForLeaderBoundary = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same layout as the leader condition, field 100 as int32, so bytes written by either class
  /// decode into the other's field.
  /// </summary>
  public class SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate : BehaviourConditionTemplate, pb::IMessage<SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate>, System.IEquatable<SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate>, pb::IDeepCloneable<SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate> {

    /// <summary>
    /// Omitted from the output when zero; absent on read means zero.
    /// </summary>
    public int additionalRadiusForTowerBoundary;

    public SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate()  {
    }

    public SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate(SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate other) : this() {
      additionalRadiusForTowerBoundary = other.additionalRadiusForTowerBoundary;
    }

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      return new snake.model.SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO() {
        template = this,
      };
    }

    public SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate Clone() {
      return new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate);
    }

    public bool Equals(SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (additionalRadiusForTowerBoundary != other.additionalRadiusForTowerBoundary) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (additionalRadiusForTowerBoundary != 0) hash ^= additionalRadiusForTowerBoundary.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (additionalRadiusForTowerBoundary != 0) {
        // Same two-byte tag, 160, 6, as the leader condition, meaning field 100 as a varint.
        output.WriteRawTag(160, 6);
        output.WriteInt32(additionalRadiusForTowerBoundary);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (additionalRadiusForTowerBoundary != 0) {
        // Tag bytes plus varint bytes; a value from 1 to 127 gives 3.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(additionalRadiusForTowerBoundary);
      }
      return size;
    }

    public void MergeFrom(SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate other) {
      if (other == null) {
        return;
      }
      // A null source is ignored; otherwise the value is copied even when it is zero.
      additionalRadiusForTowerBoundary = other.additionalRadiusForTowerBoundary;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          case 100: {
            // Field 100 is the only field taken; all others are skipped.
            additionalRadiusForTowerBoundary = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Condition holding one boolean flag in field 100.
  /// </summary>
  public class SnakeDizzyConditionTemplate : BehaviourConditionTemplate, pb::IMessage<SnakeDizzyConditionTemplate>, System.IEquatable<SnakeDizzyConditionTemplate>, pb::IDeepCloneable<SnakeDizzyConditionTemplate> {

    /// <summary>
    /// Written only when true; absent on read means false.
    /// </summary>
    public bool isDizzy;

    public SnakeDizzyConditionTemplate()  {
    }

    public SnakeDizzyConditionTemplate(SnakeDizzyConditionTemplate other) : this() {
      isDizzy = other.isDizzy;
    }

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      return new snake.model.SnakeDizzyConditionTO() {
        template = this,
      };
    }

    public SnakeDizzyConditionTemplate Clone() {
      return new SnakeDizzyConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new SnakeDizzyConditionTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SnakeDizzyConditionTemplate);
    }

    public bool Equals(SnakeDizzyConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (isDizzy != other.isDizzy) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Only true changes the hash, so every false instance hashes to 1.
      if (isDizzy != false) hash ^= isDizzy.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (isDizzy != false) {
        // Same field-100 varint tag; WriteBool encodes true as the single byte 1.
        output.WriteRawTag(160, 6);
        output.WriteBool(isDizzy);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (isDizzy != false) {
        // Two tag bytes plus one value byte gives 3 when true; false writes nothing and sizes to
        // 0.
        size += 2 + 1;
      }
      return size;
    }

    public void MergeFrom(SnakeDizzyConditionTemplate other) {
      if (other == null) {
        return;
      }
      // Copies the flag unconditionally, so a false source clears a true value here.
      isDizzy = other.isDizzy;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          case 100: {
            // Field 100 is decoded as a varint boolean; when it is absent the flag stays false.
            isDizzy = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612
