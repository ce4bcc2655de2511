/*
 * Defines four game-configuration messages that plug into Google.Protobuf by implementing IMessage
 * by hand. They lean on a local protobuf helper namespace for cloning, comparison, repeated-field
 * coding and polymorphic sub-messages. Each class follows the same cycle. CalculateSize must
 * predict exactly the bytes WriteTo emits. ReadFrom loops over tags until the stream reports 0 and
 * skips unknown field numbers. The copy constructor backs both Clone and CloneMessage.
 * Sub-messages nest through the stream's WriteMessage and ReadMessage calls, and
 * PredefinedBehaviourTemplate routes its template through PolyMessageBuilder with a shared field
 * reader. The pb and pbf aliases name the same Google.Protobuf namespace.
 */
using pb = global::Google.Protobuf;
using pbf = global::Google.Protobuf;

namespace snake.gameconfig {
  /// <summary>
  /// Pairs a string id, field 1, with one behaviour template, field 2; both are length-delimited,
  /// and field 2 always goes through PolyMessageBuilder with BehaviourTemplateFieldReader.instance
  /// instead of a plain WriteMessage or ReadMessage.
  /// </summary>
  public class PredefinedBehaviourTemplate : pb::IMessage<PredefinedBehaviourTemplate>, pb::IMessage, System.IEquatable<PredefinedBehaviourTemplate>, pb::IDeepCloneable<PredefinedBehaviourTemplate>  {
    public string behaviourId;

    public snake.gameconfig.behaviours.BehaviourTemplate behaviourTemplate;


    public PredefinedBehaviourTemplate() {
    }

    /// <summary>
    /// behaviourId shares the string reference, which is enough because C# strings are immutable;
    /// the template is passed to Cloner.Clone only when non-null, so a null template is never
    /// handed to it and stays null in the copy.
    /// </summary>
    public PredefinedBehaviourTemplate(PredefinedBehaviourTemplate other) : this() {
        behaviourId = other.behaviourId;
        if (other.behaviourTemplate != null) {
          behaviourTemplate = protobuf.Cloner.Clone(other.behaviourTemplate);
        } else {
          behaviourTemplate = null;
        }
    }

    public PredefinedBehaviourTemplate Clone() {
      return new PredefinedBehaviourTemplate(this);
    }

    /// <summary>
    /// Same result as Clone, returned as object for callers that only hold the non-generic
    /// interface.
    /// </summary>
    public object CloneMessage() {
      return new PredefinedBehaviourTemplate(this);
    }

    /// <summary>
    /// The as cast turns any argument of another type into null, which the typed Equals then
    /// rejects.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as PredefinedBehaviourTemplate);
    }

    /// <summary>
    /// Checks null first, then reference identity as a shortcut, then compares each field with
    /// Comparator.Equals in field order and stops at the first difference.
    /// </summary>
    public bool Equals(PredefinedBehaviourTemplate other) {
      if (object.ReferenceEquals(other, null)) return false;
      if (object.ReferenceEquals(other, this)) return true;
      if (!protobuf.Comparator.Equals(behaviourId, other.behaviourId)) return false;
      if (!protobuf.Comparator.Equals(behaviourTemplate, other.behaviourTemplate)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each set field's hash; a null and an empty behaviourId both count as
    /// absent, so they contribute the same nothing to the result.
    /// </summary>
    public override int GetHashCode() {
      int a = 1;
      if (behaviourId != null && behaviourId.Length != 0) {
        a ^= behaviourId.GetHashCode();
      }
      if (behaviourTemplate != null) {
        a ^= behaviourTemplate.GetHashCode();
      }
      return a;
    }

    /// <summary>
    /// Emits field 1 then field 2, each only when non-null; an empty behaviourId is still written
    /// as a present, zero-length string. These branches must stay in step with CalculateSize, which
    /// mirrors them.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (behaviourId != null) {
        output.WriteTag(1, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteString(behaviourId);
      }
      if (behaviourTemplate != null) {
        output.WriteTag(2, pbf::WireFormat.WireType.LengthDelimited);
        // The template is wrapped together with the shared field reader rather than written
        // directly; CalculateSize builds the same wrapper, so the length prefix and the written
        // body agree.
        output.WriteMessage(new protobuf.PolyMessageBuilder<snake.gameconfig.behaviours.BehaviourTemplate>(behaviourTemplate, snake.gameconfig.behaviours.BehaviourTemplateFieldReader.instance));
      }
    }

    /// <summary>
    /// Each present field costs one tag byte, since fields 1 and 2 with wire type 2 encode as tags
    /// 10 and 18, both under 128, plus ComputeStringSize or ComputeMessageSize, which include the
    /// length prefix. For example behaviourId "ab" with no template sizes to 1 + (1 + 2) = 4.
    /// </summary>
    public int CalculateSize() {
      int a = 0;
      if (behaviourId != null) {
        a += 1 + pb::CodedOutputStream.ComputeStringSize(behaviourId);
      }
      if (behaviourTemplate != null) {
        a += 1 + pb::CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<snake.gameconfig.behaviours.BehaviourTemplate>(behaviourTemplate, snake.gameconfig.behaviours.BehaviourTemplateFieldReader.instance));
      }
      return a;
    }

    /// <summary>
    /// Overwrites behaviourId from other even when other's is null, and replaces the template with
    /// a Cloner.Clone result instead of merging into the current one; a null template in other
    /// keeps the current template, and a null other changes nothing.
    /// </summary>
    public void MergeFrom(PredefinedBehaviourTemplate other) {
      if (other == null) {
        return;
      }
      behaviourId = other.behaviourId;
      if (other.behaviourTemplate != null) {
        behaviourTemplate = protobuf.Cloner.Clone(other.behaviourTemplate);
      }
    }

    /// <summary>
    /// Reads tag by tag until ReadTag returns 0, which marks the end of the input or of the
    /// enclosing message's length. A repeated field 1 leaves the last string read, and every field
    /// 2 occurrence replaces the template with a freshly built one.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Unknown field numbers are skipped using the wire type held in the last tag, so input
            // carrying extra fields still parses.
            input.SkipLastField();
            break;
          case 1: {
            behaviourId = input.ReadString();
            break;
          }
          case 2: {
            // The builder starts empty, holding only the shared field reader; ReadMessage fills it
            // from the length-delimited bytes, and GetMessage yields the template that becomes the
            // field's value.
            var msg = new protobuf.PolyMessageBuilder<snake.gameconfig.behaviours.BehaviourTemplate>(snake.gameconfig.behaviours.BehaviourTemplateFieldReader.instance);
            input.ReadMessage(msg);
            behaviourTemplate = msg.GetMessage();
            break;
          }
        }
      }
    }
  }
}
namespace snake.gameconfig {
  /// <summary>
  /// Holds two independent repeated string fields, numbers 1 and 2; all encoding, sizing and
  /// decoding of the lists is delegated to FieldCodec, driven by the static per-field metadata.
  /// </summary>
  public class PrivateBattleRoomsConfig : pb::IMessage<PrivateBattleRoomsConfig>, pb::IMessage, System.IEquatable<PrivateBattleRoomsConfig>, pb::IDeepCloneable<PrivateBattleRoomsConfig>  {
    /// <summary>
    /// The metadata carries the field number, wire type and a StringMessageCodec for the elements,
    /// and is passed to FieldCodec in WriteTo, CalculateSize and ReadInto; the two fields share one
    /// layout and differ only in number.
    /// </summary>
    public static protobuf.FieldMeta<string> availablePrivateRankedWorldMapNodesMeta = new protobuf.FieldMeta<string>(false, 1, pbf::WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
    /// <summary>
    /// Initialised to an empty list, so the methods below can append to and pass the list without a
    /// null check.
    /// </summary>
    public System.Collections.Generic.List<string> availablePrivateRankedWorldMapNodes = new System.Collections.Generic.List<string>();

    public static protobuf.FieldMeta<string> availablePrivateFriendlyWorldMapNodesMeta = new protobuf.FieldMeta<string>(false, 2, pbf::WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
    public System.Collections.Generic.List<string> availablePrivateFriendlyWorldMapNodes = new System.Collections.Generic.List<string>();

    public PrivateBattleRoomsConfig() {
    }

    /// <summary>
    /// Each list is rebuilt through Cloner.CloneImmutables from the source's list, replacing the
    /// empty lists the field initialisers created.
    /// </summary>
    public PrivateBattleRoomsConfig(PrivateBattleRoomsConfig other) : this() {
        availablePrivateRankedWorldMapNodes = protobuf.Cloner.CloneImmutables(other.availablePrivateRankedWorldMapNodes);
        availablePrivateFriendlyWorldMapNodes = protobuf.Cloner.CloneImmutables(other.availablePrivateFriendlyWorldMapNodes);
    }

    public PrivateBattleRoomsConfig Clone() {
      return new PrivateBattleRoomsConfig(this);
    }

    public object CloneMessage() {
      return new PrivateBattleRoomsConfig(this);
    }

    public override bool Equals(object other) {
      return Equals(other as PrivateBattleRoomsConfig);
    }

    public bool Equals(PrivateBattleRoomsConfig other) {
      if (object.ReferenceEquals(other, null)) return false;
      if (object.ReferenceEquals(other, this)) return true;
      if (!protobuf.Comparator.Equals<string>(availablePrivateRankedWorldMapNodes, other.availablePrivateRankedWorldMapNodes)) return false;
      if (!protobuf.Comparator.Equals<string>(availablePrivateFriendlyWorldMapNodes, other.availablePrivateFriendlyWorldMapNodes)) return false;
      return true;
    }

    /// <summary>
    /// Combines the two list hashes from Comparator.GetHashCode by XOR onto the start value 1;
    /// unlike the scalar fields elsewhere, nothing is skipped here, as the lists are not checked
    /// for emptiness.
    /// </summary>
    public override int GetHashCode() {
      int a = 1;
      a ^= protobuf.Comparator.GetHashCode(availablePrivateRankedWorldMapNodes);
      a ^= protobuf.Comparator.GetHashCode(availablePrivateFriendlyWorldMapNodes);
      return a;
    }

    /// <summary>
    /// Field 1 is written before field 2; CalculateSize sums the same two calls with the same
    /// metadata, which keeps size and output in step.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, availablePrivateRankedWorldMapNodesMeta, availablePrivateRankedWorldMapNodes);
      protobuf.FieldCodec.WriteTo(output, availablePrivateFriendlyWorldMapNodesMeta, availablePrivateFriendlyWorldMapNodes);
    }

    public int CalculateSize() {
      int a = 0;
      a += protobuf.FieldCodec.CalculateSize(availablePrivateRankedWorldMapNodesMeta, availablePrivateRankedWorldMapNodes);
      a += protobuf.FieldCodec.CalculateSize(availablePrivateFriendlyWorldMapNodesMeta, availablePrivateFriendlyWorldMapNodes);
      return a;
    }

    /// <summary>
    /// Appends other's entries to the end of each list with AddRange, so duplicates are kept and
    /// merging the same config twice doubles both lists; a null other is a no-op.
    /// </summary>
    public void MergeFrom(PrivateBattleRoomsConfig other) {
      if (other == null) {
        return;
      }
      availablePrivateRankedWorldMapNodes.AddRange(other.availablePrivateRankedWorldMapNodes);
      availablePrivateFriendlyWorldMapNodes.AddRange(other.availablePrivateFriendlyWorldMapNodes);
    }

    /// <summary>
    /// Each decoded string is appended through the callback, so lists that already hold entries
    /// keep them and grow rather than being replaced; entries land in the order they appear in the
    /// input.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            protobuf.FieldCodec.ReadInto(input, availablePrivateRankedWorldMapNodesMeta, (v) => {availablePrivateRankedWorldMapNodes.Add(v);});
            break;
          }
          case 2: {
            protobuf.FieldCodec.ReadInto(input, availablePrivateFriendlyWorldMapNodesMeta, (v) => {availablePrivateFriendlyWorldMapNodes.Add(v);});
            break;
          }
        }
      }
    }
  }
}
namespace snake.gameconfig {
  /// <summary>
  /// Holds one LongPosition per direction, fields 1 to 4 for east, south, west and north; any
  /// direction may be null, and a null direction is neither written nor counted in the size.
  /// </summary>
  public class ProjectileOriginOffset : pb::IMessage<ProjectileOriginOffset>, pb::IMessage, System.IEquatable<ProjectileOriginOffset>, pb::IDeepCloneable<ProjectileOriginOffset>  {
    public LongPosition eastOffset;

    public LongPosition southOffset;

    public LongPosition westOffset;

    public LongPosition northOffset;


    public ProjectileOriginOffset() {
    }

    /// <summary>
    /// Each non-null direction goes through Cloner.Clone and each null one stays null, so the copy
    /// has the same set of directions present as the source.
    /// </summary>
    public ProjectileOriginOffset(ProjectileOriginOffset other) : this() {
        if (other.eastOffset != null) {
          eastOffset = protobuf.Cloner.Clone(other.eastOffset);
        } else {
          eastOffset = null;
        }
        if (other.southOffset != null) {
          southOffset = protobuf.Cloner.Clone(other.southOffset);
        } else {
          southOffset = null;
        }
        if (other.westOffset != null) {
          westOffset = protobuf.Cloner.Clone(other.westOffset);
        } else {
          westOffset = null;
        }
        if (other.northOffset != null) {
          northOffset = protobuf.Cloner.Clone(other.northOffset);
        } else {
          northOffset = null;
        }
    }

    public ProjectileOriginOffset Clone() {
      return new ProjectileOriginOffset(this);
    }

    public object CloneMessage() {
      return new ProjectileOriginOffset(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ProjectileOriginOffset);
    }

    public bool Equals(ProjectileOriginOffset other) {
      if (object.ReferenceEquals(other, null)) return false;
      if (object.ReferenceEquals(other, this)) return true;
      if (!protobuf.Comparator.Equals(eastOffset, other.eastOffset)) return false;
      if (!protobuf.Comparator.Equals(southOffset, other.southOffset)) return false;
      if (!protobuf.Comparator.Equals(westOffset, other.westOffset)) return false;
      if (!protobuf.Comparator.Equals(northOffset, other.northOffset)) return false;
      return true;
    }

    /// <summary>
    /// XORs the hash of each set direction onto 1. Since XOR ignores order, two offsets holding
    /// equal positions in swapped directions hash the same, while Equals still tells them apart
    /// field by field.
    /// </summary>
    public override int GetHashCode() {
      int a = 1;
      if (eastOffset != null) {
        a ^= eastOffset.GetHashCode();
      }
      if (southOffset != null) {
        a ^= southOffset.GetHashCode();
      }
      if (westOffset != null) {
        a ^= westOffset.GetHashCode();
      }
      if (northOffset != null) {
        a ^= northOffset.GetHashCode();
      }
      return a;
    }

    /// <summary>
    /// Writes the set directions in field order 1 to 4, each as a tag followed by the sub-message
    /// through WriteMessage; unset directions leave no bytes.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (eastOffset != null) {
        output.WriteTag(1, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(eastOffset);
      }
      if (southOffset != null) {
        output.WriteTag(2, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(southOffset);
      }
      if (westOffset != null) {
        output.WriteTag(3, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(westOffset);
      }
      if (northOffset != null) {
        output.WriteTag(4, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(northOffset);
      }
    }

    /// <summary>
    /// Each set direction adds one tag byte, as tags for fields 1 to 4 with wire type 2 are 10, 18,
    /// 26 and 34, plus ComputeMessageSize for the LongPosition including its length prefix.
    /// </summary>
    public int CalculateSize() {
      int a = 0;
      if (eastOffset != null) {
        a += 1 + pb::CodedOutputStream.ComputeMessageSize(eastOffset);
      }
      if (southOffset != null) {
        a += 1 + pb::CodedOutputStream.ComputeMessageSize(southOffset);
      }
      if (westOffset != null) {
        a += 1 + pb::CodedOutputStream.ComputeMessageSize(westOffset);
      }
      if (northOffset != null) {
        a += 1 + pb::CodedOutputStream.ComputeMessageSize(northOffset);
      }
      return a;
    }

    /// <summary>
    /// Unlike PredefinedBehaviourTemplate, merging here goes into the existing positions: a missing
    /// position is first created empty and then LongPosition.MergeFrom folds other's values in.
    /// Directions that are null in other are left untouched.
    /// </summary>
    public void MergeFrom(ProjectileOriginOffset other) {
      if (other == null) {
        return;
      }
      if (other.eastOffset != null) {
        if (eastOffset == null) {
          eastOffset = new LongPosition();
        }
        eastOffset.MergeFrom(other.eastOffset);
      }
      if (other.southOffset != null) {
        if (southOffset == null) {
          southOffset = new LongPosition();
        }
        southOffset.MergeFrom(other.southOffset);
      }
      if (other.westOffset != null) {
        if (westOffset == null) {
          westOffset = new LongPosition();
        }
        westOffset.MergeFrom(other.westOffset);
      }
      if (other.northOffset != null) {
        if (northOffset == null) {
          northOffset = new LongPosition();
        }
        northOffset.MergeFrom(other.northOffset);
      }
    }

    /// <summary>
    /// A direction met in the input is read into its existing LongPosition when one is there, so
    /// reading into a populated offset combines with what it already held, and a direction repeated
    /// in the input is read into the same instance each time.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            if (eastOffset == null) {
              eastOffset = new LongPosition();
            }
            input.ReadMessage(eastOffset);
            break;
          }
          case 2: {
            if (southOffset == null) {
              southOffset = new LongPosition();
            }
            input.ReadMessage(southOffset);
            break;
          }
          case 3: {
            if (westOffset == null) {
              westOffset = new LongPosition();
            }
            input.ReadMessage(westOffset);
            break;
          }
          case 4: {
            if (northOffset == null) {
              northOffset = new LongPosition();
            }
            input.ReadMessage(northOffset);
            break;
          }
        }
      }
    }
  }
}
namespace snake.gameconfig {
  /// <summary>
  /// Describes one projectile with seventeen fields numbered 1 to 17 in declaration order: five
  /// strings, seven ints, four bools and one enum. Every field is a value type or a string, so
  /// copying, merging and reading are plain assignments.
  /// </summary>
  public class ProjectileTemplate : pb::IMessage<ProjectileTemplate>, pb::IMessage, System.IEquatable<ProjectileTemplate>, pb::IDeepCloneable<ProjectileTemplate>  {
    public string id;

    public int speed;

    public int collisionWidth;

    public int collisionHeight;

    public string prefabName;

    /// <summary>
    /// NORMAL acts as this field's default: GetHashCode, WriteTo and CalculateSize all skip it, so
    /// a template whose type is NORMAL carries no field 6 in its encoded form.
    /// </summary>
    public ProjectileType projectileType;

    public int travelDistance;

    public string explosionPrefab;

    public int damageRadius;

    public int projectileScaleFactor;

    public bool followStartPosition;

    public bool backToAttacker;

    public bool canDestroyObstacle;

    public string spellTemplateId;

    public bool continueAfterCollision;

    public int continueCollisionCooldownTicks;

    public string audioClipName;


    public ProjectileTemplate() {
    }

    /// <summary>
    /// Field-by-field assignment makes a full copy here because every field is a value type or an
    /// immutable string.
    /// </summary>
    public ProjectileTemplate(ProjectileTemplate other) : this() {
        id = other.id;
        speed = other.speed;
        collisionWidth = other.collisionWidth;
        collisionHeight = other.collisionHeight;
        prefabName = other.prefabName;
        projectileType = other.projectileType;
        travelDistance = other.travelDistance;
        explosionPrefab = other.explosionPrefab;
        damageRadius = other.damageRadius;
        projectileScaleFactor = other.projectileScaleFactor;
        followStartPosition = other.followStartPosition;
        backToAttacker = other.backToAttacker;
        canDestroyObstacle = other.canDestroyObstacle;
        spellTemplateId = other.spellTemplateId;
        continueAfterCollision = other.continueAfterCollision;
        continueCollisionCooldownTicks = other.continueCollisionCooldownTicks;
        audioClipName = other.audioClipName;
    }

    public ProjectileTemplate Clone() {
      return new ProjectileTemplate(this);
    }

    public object CloneMessage() {
      return new ProjectileTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ProjectileTemplate);
    }

    /// <summary>
    /// Strings go through Comparator.Equals; numbers, bools and the enum compare with !=. The first
    /// mismatch returns false.
    /// </summary>
    public bool Equals(ProjectileTemplate other) {
      if (object.ReferenceEquals(other, null)) return false;
      if (object.ReferenceEquals(other, this)) return true;
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (speed != other.speed) return false;
      if (collisionWidth != other.collisionWidth) return false;
      if (collisionHeight != other.collisionHeight) return false;
      if (!protobuf.Comparator.Equals(prefabName, other.prefabName)) return false;
      if (projectileType != other.projectileType) return false;
      if (travelDistance != other.travelDistance) return false;
      if (!protobuf.Comparator.Equals(explosionPrefab, other.explosionPrefab)) return false;
      if (damageRadius != other.damageRadius) return false;
      if (projectileScaleFactor != other.projectileScaleFactor) return false;
      if (followStartPosition != other.followStartPosition) return false;
      if (backToAttacker != other.backToAttacker) return false;
      if (canDestroyObstacle != other.canDestroyObstacle) return false;
      if (!protobuf.Comparator.Equals(spellTemplateId, other.spellTemplateId)) return false;
      if (continueAfterCollision != other.continueAfterCollision) return false;
      if (continueCollisionCooldownTicks != other.continueCollisionCooldownTicks) return false;
      if (!protobuf.Comparator.Equals(audioClipName, other.audioClipName)) return false;
      return true;
    }

    public override int GetHashCode() {
      int a = 1;
      // Default values are left out of the hash: null or empty strings, 0, false and NORMAL. A
      // value at its default contributes nothing, and the start value 1 stays as it is for an
      // all-default template.
      if (id != null && id.Length != 0) {
        a ^= id.GetHashCode();
      }
      if (speed != 0) {
        a ^= speed.GetHashCode();
      }
      if (collisionWidth != 0) {
        a ^= collisionWidth.GetHashCode();
      }
      if (collisionHeight != 0) {
        a ^= collisionHeight.GetHashCode();
      }
      if (prefabName != null && prefabName.Length != 0) {
        a ^= prefabName.GetHashCode();
      }
      if (projectileType != ProjectileType.NORMAL) {
        a ^= projectileType.GetHashCode();
      }
      if (travelDistance != 0) {
        a ^= travelDistance.GetHashCode();
      }
      if (explosionPrefab != null && explosionPrefab.Length != 0) {
        a ^= explosionPrefab.GetHashCode();
      }
      if (damageRadius != 0) {
        a ^= damageRadius.GetHashCode();
      }
      if (projectileScaleFactor != 0) {
        a ^= projectileScaleFactor.GetHashCode();
      }
      if (followStartPosition != false) {
        a ^= followStartPosition.GetHashCode();
      }
      if (backToAttacker != false) {
        a ^= backToAttacker.GetHashCode();
      }
      if (canDestroyObstacle != false) {
        a ^= canDestroyObstacle.GetHashCode();
      }
      if (spellTemplateId != null && spellTemplateId.Length != 0) {
        a ^= spellTemplateId.GetHashCode();
      }
      if (continueAfterCollision != false) {
        a ^= continueAfterCollision.GetHashCode();
      }
      if (continueCollisionCooldownTicks != 0) {
        a ^= continueCollisionCooldownTicks.GetHashCode();
      }
      if (audioClipName != null && audioClipName.Length != 0) {
        a ^= audioClipName.GetHashCode();
      }
      return a;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // A string field is written whenever it is non-null, even when it is empty. Numeric and bool
      // fields are skipped at 0 or false, and projectileType is skipped at NORMAL. A reader
      // therefore sees an empty string as present, but sees a zero number as absent and leaves its
      // default.
      if (id != null) {
        output.WriteTag(1, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (speed != 0) {
        output.WriteTag(2, pbf::WireFormat.WireType.Varint);
        output.WriteInt32(speed);
      }
      if (collisionWidth != 0) {
        output.WriteTag(3, pbf::WireFormat.WireType.Varint);
        output.WriteInt32(collisionWidth);
      }
      if (collisionHeight != 0) {
        output.WriteTag(4, pbf::WireFormat.WireType.Varint);
        output.WriteInt32(collisionHeight);
      }
      if (prefabName != null) {
        output.WriteTag(5, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteString(prefabName);
      }
      if (projectileType != ProjectileType.NORMAL) {
        output.WriteTag(6, pbf::WireFormat.WireType.Varint);
        output.WriteEnum((int)projectileType);
      }
      if (travelDistance != 0) {
        output.WriteTag(7, pbf::WireFormat.WireType.Varint);
        output.WriteInt32(travelDistance);
      }
      if (explosionPrefab != null) {
        output.WriteTag(8, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteString(explosionPrefab);
      }
      if (damageRadius != 0) {
        output.WriteTag(9, pbf::WireFormat.WireType.Varint);
        output.WriteInt32(damageRadius);
      }
      if (projectileScaleFactor != 0) {
        output.WriteTag(10, pbf::WireFormat.WireType.Varint);
        output.WriteInt32(projectileScaleFactor);
      }
      if (followStartPosition != false) {
        output.WriteTag(11, pbf::WireFormat.WireType.Varint);
        output.WriteBool(followStartPosition);
      }
      if (backToAttacker != false) {
        output.WriteTag(12, pbf::WireFormat.WireType.Varint);
        output.WriteBool(backToAttacker);
      }
      if (canDestroyObstacle != false) {
        output.WriteTag(13, pbf::WireFormat.WireType.Varint);
        output.WriteBool(canDestroyObstacle);
      }
      if (spellTemplateId != null) {
        output.WriteTag(14, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteString(spellTemplateId);
      }
      if (continueAfterCollision != false) {
        output.WriteTag(15, pbf::WireFormat.WireType.Varint);
        output.WriteBool(continueAfterCollision);
      }
      if (continueCollisionCooldownTicks != 0) {
        output.WriteTag(16, pbf::WireFormat.WireType.Varint);
        output.WriteInt32(continueCollisionCooldownTicks);
      }
      if (audioClipName != null) {
        output.WriteTag(17, pbf::WireFormat.WireType.LengthDelimited);
        output.WriteString(audioClipName);
      }
    }

    /// <summary>
    /// Mirrors WriteTo branch for branch, adding tag bytes plus each value's encoded size; for
    /// fields 1 to 15 the tag takes one byte.
    /// </summary>
    public int CalculateSize() {
      int a = 0;
      if (id != null) {
        a += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (speed != 0) {
        // ComputeInt32Size charges a negative value as a 10-byte sign-extended varint, so speed =
        // -1 adds 1 + 10 = 11 bytes, while speed = 100 adds 1 + 1 = 2.
        a += 1 + pb::CodedOutputStream.ComputeInt32Size(speed);
      }
      if (collisionWidth != 0) {
        a += 1 + pb::CodedOutputStream.ComputeInt32Size(collisionWidth);
      }
      if (collisionHeight != 0) {
        a += 1 + pb::CodedOutputStream.ComputeInt32Size(collisionHeight);
      }
      if (prefabName != null) {
        a += 1 + pb::CodedOutputStream.ComputeStringSize(prefabName);
      }
      if (projectileType != ProjectileType.NORMAL) {
        a += 1 + pb::CodedOutputStream.ComputeEnumSize((int)projectileType);
      }
      if (travelDistance != 0) {
        a += 1 + pb::CodedOutputStream.ComputeInt32Size(travelDistance);
      }
      if (explosionPrefab != null) {
        a += 1 + pb::CodedOutputStream.ComputeStringSize(explosionPrefab);
      }
      if (damageRadius != 0) {
        a += 1 + pb::CodedOutputStream.ComputeInt32Size(damageRadius);
      }
      if (projectileScaleFactor != 0) {
        a += 1 + pb::CodedOutputStream.ComputeInt32Size(projectileScaleFactor);
      }
      if (followStartPosition != false) {
        // ComputeBoolSize yields 1, so each true bool adds 2 bytes and a false one adds none.
        a += 1 + pb::CodedOutputStream.ComputeBoolSize(followStartPosition);
      }
      if (backToAttacker != false) {
        a += 1 + pb::CodedOutputStream.ComputeBoolSize(backToAttacker);
      }
      if (canDestroyObstacle != false) {
        a += 1 + pb::CodedOutputStream.ComputeBoolSize(canDestroyObstacle);
      }
      if (spellTemplateId != null) {
        a += 1 + pb::CodedOutputStream.ComputeStringSize(spellTemplateId);
      }
      if (continueAfterCollision != false) {
        a += 1 + pb::CodedOutputStream.ComputeBoolSize(continueAfterCollision);
      }
      if (continueCollisionCooldownTicks != 0) {
        // Field 16 needs a two-byte tag: (16 << 3) | 0 = 128, just past the 127 that fits in one
        // varint byte. Field 15's tag, (15 << 3) | 0 = 120, still fits in one.
        a += 2 + pb::CodedOutputStream.ComputeInt32Size(continueCollisionCooldownTicks);
      }
      if (audioClipName != null) {
        // Field 17 likewise has a two-byte tag, (17 << 3) | 2 = 138, followed by the length prefix
        // and UTF-8 bytes; audioClipName "abc" adds 2 + (1 + 3) = 6.
        a += 2 + pb::CodedOutputStream.ComputeStringSize(audioClipName);
      }
      return a;
    }

    /// <summary>
    /// Overwrites every field from other, defaults included, so merging an all-default template
    /// resets this one to zeros, false, NORMAL and null strings; only a null other leaves it
    /// unchanged. ReadFrom differs: it only touches fields present in the input.
    /// </summary>
    public void MergeFrom(ProjectileTemplate other) {
      if (other == null) {
        return;
      }
      id = other.id;
      speed = other.speed;
      collisionWidth = other.collisionWidth;
      collisionHeight = other.collisionHeight;
      prefabName = other.prefabName;
      projectileType = other.projectileType;
      travelDistance = other.travelDistance;
      explosionPrefab = other.explosionPrefab;
      damageRadius = other.damageRadius;
      projectileScaleFactor = other.projectileScaleFactor;
      followStartPosition = other.followStartPosition;
      backToAttacker = other.backToAttacker;
      canDestroyObstacle = other.canDestroyObstacle;
      spellTemplateId = other.spellTemplateId;
      continueAfterCollision = other.continueAfterCollision;
      continueCollisionCooldownTicks = other.continueCollisionCooldownTicks;
      audioClipName = other.audioClipName;
    }

    /// <summary>
    /// Assigns each field as its tag appears; fields absent from the input keep their current
    /// values, and a field repeated in the input ends with the last value read.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            speed = input.ReadInt32();
            break;
          }
          case 3: {
            collisionWidth = input.ReadInt32();
            break;
          }
          case 4: {
            collisionHeight = input.ReadInt32();
            break;
          }
          case 5: {
            prefabName = input.ReadString();
            break;
          }
          case 6: {
            // The read integer is cast straight to ProjectileType; a C# enum cast accepts any
            // number, so a value with no named member is kept as it is and, if not NORMAL, is
            // written back out by WriteTo.
            projectileType = (ProjectileType) input.ReadEnum();
            break;
          }
          case 7: {
            travelDistance = input.ReadInt32();
            break;
          }
          case 8: {
            explosionPrefab = input.ReadString();
            break;
          }
          case 9: {
            damageRadius = input.ReadInt32();
            break;
          }
          case 10: {
            projectileScaleFactor = input.ReadInt32();
            break;
          }
          case 11: {
            followStartPosition = input.ReadBool();
            break;
          }
          case 12: {
            backToAttacker = input.ReadBool();
            break;
          }
          case 13: {
            canDestroyObstacle = input.ReadBool();
            break;
          }
          case 14: {
            spellTemplateId = input.ReadString();
            break;
          }
          case 15: {
            continueAfterCollision = input.ReadBool();
            break;
          }
          case 16: {
            continueCollisionCooldownTicks = input.ReadInt32();
            break;
          }
          case 17: {
            audioClipName = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
