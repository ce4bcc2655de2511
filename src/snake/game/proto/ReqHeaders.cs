/*
 * Bundles the per-request header values as protobuf fields: two strings, a nested PullingFlags
 * message and a language enum. WriteTo and CalculateSize check presence the same way, non-null for
 * the strings and the message and non-zero for the enum, so the computed size matches the bytes
 * written. PullingFlags is the one field handled as an object of its own: the copy constructor
 * clones it, while MergeFrom and ReadFrom merge into an existing instance, creating one first when
 * it is null. The string and enum fields are simply overwritten.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Headers of every game request: the client's config version, what it wants pulled, its language and device.
  /// </summary>
  public class ReqHeaders : pb::IMessage<ReqHeaders> {

    public string gameConfigVersion;
    /// <summary>
    /// Null means no flags were sent; the field is written as a length-prefixed sub-message only
    /// when set.
    /// </summary>
    public global::snake.game.proto.PullingFlags pullingFlags;
    public global::snake.i18n.Language language;
    public string deviceId;

    public ReqHeaders() {
    }

    public ReqHeaders(ReqHeaders other) : this() {
      gameConfigVersion = other.gameConfigVersion;
      // Calls Clone on the nested message rather than copying the reference; a null stays null.
      pullingFlags = other.pullingFlags != null ? other.pullingFlags.Clone() : null;
      language = other.language;
      deviceId = other.deviceId;
    }

    public ReqHeaders Clone() {
      return new ReqHeaders(this);
    }

    public object CloneMessage() {
      return new ReqHeaders(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqHeaders);
    }

    public bool Equals(global::snake.game.proto.ReqHeaders other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(gameConfigVersion, other.gameConfigVersion)) return false;
      if (!global::protobuf.Comparator.Equals(pullingFlags, other.pullingFlags)) return false;
      if (language != other.language) return false;
      if (!global::protobuf.Comparator.Equals(deviceId, other.deviceId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (gameConfigVersion != null && gameConfigVersion.Length != 0) hash ^= gameConfigVersion.GetHashCode();
      if (pullingFlags != null) hash ^= pullingFlags.GetHashCode();
      // A language of 0, the enum's default, adds nothing to the hash and is not written by
      // WriteTo.
      if (language != 0) hash ^= language.GetHashCode();
      if (deviceId != null && deviceId.Length != 0) hash ^= deviceId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (gameConfigVersion != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(gameConfigVersion);
      }
      if (pullingFlags != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        // WriteMessage writes the sub-message's size and then its bytes, which is why
        // CalculateSize uses ComputeMessageSize for this field.
        output.WriteMessage(pullingFlags);
      }
      if (language != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) language);
      }
      if (deviceId != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(deviceId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (gameConfigVersion != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(gameConfigVersion);
      }
      if (pullingFlags != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(pullingFlags);
      }
      if (language != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) language);
      }
      if (deviceId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(deviceId);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqHeaders other) {
      if (other == null) {
        return;
      }
      gameConfigVersion = other.gameConfigVersion;
      // other.pullingFlags is merged into the existing object rather than replacing it; a null in
      // other leaves the current flags alone.
      if (other.pullingFlags != null) {
        if (pullingFlags == null) {
          pullingFlags = new global::snake.game.proto.PullingFlags();
        }
        pullingFlags.MergeFrom(other.pullingFlags);
      }
      // language and the strings are copied even when they hold defaults, so a zero language in
      // other resets this one.
      language = other.language;
      deviceId = other.deviceId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            gameConfigVersion = input.ReadString();
            break;
          }
          case 2: {
            // ReadMessage merges into the instance it is given, so two field-2 entries in one
            // input combine into a single PullingFlags.
            if (pullingFlags == null) {
              pullingFlags = new global::snake.game.proto.PullingFlags();
            }
            input.ReadMessage(pullingFlags);
            break;
          }
          case 3: {
            language = (global::snake.i18n.Language) input.ReadEnum();
            break;
          }
          case 4: {
            deviceId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
