/*
 * Carries two strings, a version (field 1) and a download URL (field 2), each optional with null
 * meaning absent. Presence is judged by null alone, so an empty string is still written and
 * counted. The hash ignores both null and empty values. MergeFrom copies both fields as they
 * stand, nulls included.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  #region Messages
  public class ConfigInfo : pb::IMessage<ConfigInfo> {
    public string version;
    public string urlToDownload;

    public ConfigInfo() {
    }

    public ConfigInfo(ConfigInfo other): this() {
      // Strings are immutable, so sharing the references is enough for a copy.
      version = other.version;
      urlToDownload = other.urlToDownload;
    }

    public ConfigInfo Clone() {
      return new ConfigInfo(this);
    }

    public object CloneMessage() {
      return new ConfigInfo(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ConfigInfo);
    }

    public bool Equals(ConfigInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(version, other.version)) return false;
      if (!global::protobuf.Comparator.Equals(urlToDownload, other.urlToDownload)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty both leave the hash unchanged, so they hash alike; Equals relies on
      // Comparator.
      if (version != null && version.Length != 0) hash ^= version.GetHashCode();
      if (urlToDownload != null && urlToDownload.Length != 0) hash ^= urlToDownload.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (version != null) {
        // The tag byte for field 1, length-delimited, is 10; the string follows as a length prefix
        // and then its UTF-8 bytes.
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(version);
      }
      if (urlToDownload != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(urlToDownload);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (version != null) {
        // A version of "1.2" costs 1 tag byte + 1 length byte + 3 text bytes = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(version);
      }
      if (urlToDownload != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(urlToDownload);
      }
      return size;
    }

    public void MergeFrom(ConfigInfo other) {
      if (other == null) {
        return;
      }
      // Overwrites even with null, so merging from an empty ConfigInfo clears both fields.
      version = other.version;
      urlToDownload = other.urlToDownload;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            version = input.ReadString();
            break;
          }
          case 2: {
            // If field 2 appears more than once, the last string read is kept.
            urlToDownload = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
