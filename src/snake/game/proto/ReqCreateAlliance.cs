/*
 * Holds the request for creating an alliance as a protobuf message with public fields: six scalars
 * on field numbers 1 to 6 and two repeated Currency lists on 7 and 8. WriteTo and CalculateSize
 * apply the same skip rules, leaving out null strings and zero numbers or enums, so the size one
 * predicts matches the bytes the other writes. ReadFrom and MergeFrom both fill an existing
 * instance. They overwrite scalars and append list entries, so an instance reused for a second
 * read or merge keeps its earlier currencies. Equals and GetHashCode cover all eight fields, with
 * the lists handled through protobuf.Comparator.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqCreateAlliance : pb::IMessage<ReqCreateAlliance> {
    


    public string name;

    public string description;

    public string location;

    public snake.game.model.AllianceType allianceType;

    public string badgeId;

    public int requiredTrophies;

    /// <summary>
    /// Both lists start empty rather than null, so ReadFrom and MergeFrom can add to them directly;
    /// a null list here would make AddRange and Add throw.
    /// </summary>
    public scg::List<snake.game.model.Currency> currenciesBefore = new scg::List<snake.game.model.Currency>();

    public scg::List<snake.game.model.Currency> currenciesAfter = new scg::List<snake.game.model.Currency>();

    public ReqCreateAlliance() {
    }

    /// <summary>
    /// Strings and scalars are assigned directly, while the two lists go through
    /// protobuf.Cloner.Clone instead of being assigned.
    /// </summary>
    public ReqCreateAlliance(ReqCreateAlliance other) : this() {
      name = other.name;
      description = other.description;
      location = other.location;
      allianceType = other.allianceType;
      badgeId = other.badgeId;
      requiredTrophies = other.requiredTrophies;
      currenciesBefore = protobuf.Cloner.Clone(other.currenciesBefore);
      currenciesAfter = protobuf.Cloner.Clone(other.currenciesAfter);
    }

    public ReqCreateAlliance Clone() {
      return new ReqCreateAlliance(this);
    }

    public object CloneMessage() {
      return new ReqCreateAlliance(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqCreateAlliance);
    }

    public bool Equals(global::snake.game.proto.ReqCreateAlliance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(name, other.name)) return false;
      if (!protobuf.Comparator.Equals(description, other.description)) return false;
      if (!protobuf.Comparator.Equals(location, other.location)) return false;
      if (allianceType != other.allianceType) return false;
      if (!protobuf.Comparator.Equals(badgeId, other.badgeId)) return false;
      if (requiredTrophies != other.requiredTrophies) return false;
      if (!protobuf.Comparator.Equals(currenciesBefore, other.currenciesBefore)) return false;
      if (!protobuf.Comparator.Equals(currenciesAfter, other.currenciesAfter)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // A null or empty string adds nothing to the hash, so the two hash alike even though WriteTo
      // sends an empty string and skips a null one.
      if (name != null && name.Length != 0) hash ^= name.GetHashCode();
      if (description != null && description.Length != 0) hash ^= description.GetHashCode();
      if (location != null && location.Length != 0) hash ^= location.GetHashCode();
      if (allianceType != 0) hash ^= allianceType.GetHashCode();
      if (badgeId != null && badgeId.Length != 0) hash ^= badgeId.GetHashCode();
      if (requiredTrophies != 0) hash ^= requiredTrophies.GetHashCode();
      // The lists are hashed by their elements, so equal messages with distinct list
      // instances hash alike.
      hash ^= protobuf.Comparator.GetHashCode(currenciesBefore);
      hash ^= protobuf.Comparator.GetHashCode(currenciesAfter);
      return hash;
    }

    /// <summary>
    /// Each field is a one-byte tag followed by its value, because a field number up to 15 together
    /// with its wire type fits in one tag byte. An empty string is still written; only null is
    /// skipped.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (name != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(name);
      }
      if (description != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(description);
      }
      if (location != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(location);
      }
      if (allianceType != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) allianceType);
      }
      if (badgeId != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(badgeId);
      }
      // Zero is not written, and a reader that finds no field 6 keeps the default 0, so zero
      // survives the round trip.
      if (requiredTrophies != 0) {
        output.WriteTag(6, pb::WireFormat.WireType.Varint);
        output.WriteInt32(requiredTrophies);
      }
      protobuf.FieldCodec.WriteTo(output, currenciesBeforeMeta, currenciesBefore);
      protobuf.FieldCodec.WriteTo(output, currenciesAfterMeta, currenciesAfter);
    }
    /// <summary>
    /// These static descriptors give the repeated fields their numbers 7 and 8 and the
    /// length-delimited wire type. Each delegate creates a new Currency whenever the codec needs
    /// one.
    /// </summary>
    public static protobuf.FieldMeta<snake.game.model.Currency> currenciesBeforeMeta = new protobuf.FieldMeta<snake.game.model.Currency>(false, 7, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.game.model.Currency>(delegate() {
      return new snake.game.model.Currency();
    }));
    public static protobuf.FieldMeta<snake.game.model.Currency> currenciesAfterMeta = new protobuf.FieldMeta<snake.game.model.Currency>(false, 8, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.game.model.Currency>(delegate() {
      return new snake.game.model.Currency();
    }));

    /// <summary>
    /// Mirrors WriteTo field by field, and the two must change together. Example: with only name =
    /// "ab" set, the size is 1 tag byte + 1 length byte + 2 UTF-8 bytes = 4.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (name != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(name);
      }
      if (description != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(description);
      }
      if (location != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(location);
      }
      if (allianceType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) allianceType);
      }
      if (badgeId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(badgeId);
      }
      if (requiredTrophies != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(requiredTrophies);
      }
      size += protobuf.FieldCodec.CalculateSize(currenciesBeforeMeta, currenciesBefore);
      size += protobuf.FieldCodec.CalculateSize(currenciesAfterMeta, currenciesAfter);
      return size;
    }

    /// <summary>
    /// A null other is ignored. Scalars are copied as they stand, so a null string or a zero in
    /// other replaces the current value. The currency lists are appended after the existing
    /// entries.
    /// </summary>
    public void MergeFrom(global::snake.game.proto.ReqCreateAlliance other) {
      if (other == null) {
        return;
      }
      name = other.name;
      description = other.description;
      location = other.location;
      allianceType = other.allianceType;
      badgeId = other.badgeId;
      requiredTrophies = other.requiredTrophies;
      currenciesBefore.AddRange(other.currenciesBefore);
      currenciesAfter.AddRange(other.currenciesAfter);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input is used up. A later occurrence of a scalar field replaces
      // an earlier one, and unknown field numbers are skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            name = input.ReadString();
            break;
          }
          case 2: {
            description = input.ReadString();
            break;
          }
          case 3: {
            location = input.ReadString();
            break;
          }
          case 4: {
            allianceType = (global::snake.game.model.AllianceType) input.ReadEnum();
            break;
          }
          case 5: {
            badgeId = input.ReadString();
            break;
          }
          case 6: {
            requiredTrophies = input.ReadInt32();
            break;
          }
          case 7: {
            // Each decoded Currency is appended, so entries build up in wire order on top of what
            // the list already holds.
            protobuf.FieldCodec.ReadInto(input, currenciesBeforeMeta, v => currenciesBefore.Add(v));
            break;
          }
          case 8: {
            protobuf.FieldCodec.ReadInto(input, currenciesAfterMeta, v => currenciesAfter.Add(v));
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
