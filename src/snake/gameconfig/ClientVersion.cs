/*
 * Holds a four-part client version (major, minor, build, revision) as a protobuf message of int
 * fields 1 to 4. WriteTo and CalculateSize both skip zero parts and must agree on the byte count.
 * ReadFrom restores each part by its field number. Equals compares all four parts, while the copy
 * constructor and MergeFrom copy every part, zeros included.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages
  public class ClientVersion : pb::IMessage<ClientVersion>, pb::IDeepCloneable<ClientVersion> {
    
    /// <summary>Field number for the "majorVersion" field.</summary>
    public const int MajorVersionFieldNumber = 1;
    public int majorVersion = 0;

    /// <summary>Field number for the "minorVersion" field.</summary>
    public const int MinorVersionFieldNumber = 2;
    public int minorVersion = 0;

    /// <summary>Field number for the "buildVersion" field.</summary>
    public const int BuildVersionFieldNumber = 3;
    public int buildVersion = 0;

    /// <summary>Field number for the "revisionVersion" field.</summary>
    public const int RevisionVersionFieldNumber = 4;
    public int revisionVersion = 0;
    public ClientVersion() {
    }
    public ClientVersion(ClientVersion other) : this() {
      majorVersion = other.majorVersion;
      minorVersion = other.minorVersion;
      buildVersion = other.buildVersion;
      revisionVersion = other.revisionVersion;
    }
    public ClientVersion Clone() {
      return new ClientVersion(this);
    }
    public object CloneMessage() {
      return new ClientVersion(this);
    }
    public override bool Equals(object other) {
      return Equals(other as ClientVersion);
    }
    public bool Equals(ClientVersion other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
      if (majorVersion != other.majorVersion) return false;
      if (minorVersion != other.minorVersion) return false;
      if (buildVersion != other.buildVersion) return false;
      if (revisionVersion != other.revisionVersion) return false;
      return true;
    }
    public override int GetHashCode() {
      int result = 1;
      if (majorVersion != 0) result ^= majorVersion.GetHashCode();
      if (minorVersion != 0) result ^= minorVersion.GetHashCode();
      if (buildVersion != 0) result ^= buildVersion.GetHashCode();
      if (revisionVersion != 0) result ^= revisionVersion.GetHashCode();
      return result;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      if (majorVersion != 0) {
        // Tags are the field number times 8 for varint wire type 0: 8, 16, 24 and 32 for the four
        // parts, each one byte.
        output.WriteRawTag(8);
        output.WriteInt32(majorVersion);
      }
      if (minorVersion != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(minorVersion);
      }
      if (buildVersion != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(buildVersion);
      }
      if (revisionVersion != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(revisionVersion);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (majorVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(majorVersion);
      }
      if (minorVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(minorVersion);
      }
      if (buildVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(buildVersion);
      }
      if (revisionVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(revisionVersion);
      }
      return size;
    }
    public void MergeFrom(ClientVersion other) {
      if (other == null) {
        return;
      }
      // Every part is copied, so merging replaces this version entirely, zeros included.
      majorVersion = other.majorVersion;
      minorVersion = other.minorVersion;
      buildVersion = other.buildVersion;
      revisionVersion = other.revisionVersion;
    }
  public void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown fields are skipped rather than rejected, so a stream that carries extra fields
          // still yields its four parts.
          default: {
            input.SkipLastField();
            break;
          }
          // If a field number appears more than once, the last value read is kept.
          case 1: {
            majorVersion = input.ReadInt32();
            break;
          }
          case 2: {
            minorVersion = input.ReadInt32();
            break;
          }
          case 3: {
            buildVersion = input.ReadInt32();
            break;
          }
          case 4: {
            revisionVersion = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
 #endregion Designer generated code
