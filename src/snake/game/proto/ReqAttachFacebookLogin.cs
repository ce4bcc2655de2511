/*
 * Carries three optional strings, a guest id, a Facebook id and a Facebook token, as protobuf
 * fields 2, 3 and 4. No field 1 is defined here, so a field 1 in the input is skipped like any
 * unknown field. Each string is written when not null and read back as the last value seen for its
 * field. Equality, hash, copy and merge all cover the same three strings, so a new field must be
 * added to each of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  #region Messages
  public class ReqAttachFacebookLogin : pb::IMessage<ReqAttachFacebookLogin> {
    /// <summary>
    /// Null means absent; an empty value is still written.
    /// </summary>
    public string guestUUID;
    public string facebookId;
    public string facebookToken;

    public ReqAttachFacebookLogin() {
    }

    public ReqAttachFacebookLogin(ReqAttachFacebookLogin other): this() {
      guestUUID = other.guestUUID;
      facebookId = other.facebookId;
      // Strings are immutable, so sharing the references gives a usable copy.
      facebookToken = other.facebookToken;
    }

    public ReqAttachFacebookLogin Clone() {
      return new ReqAttachFacebookLogin(this);
    }

    public object CloneMessage() {
      return new ReqAttachFacebookLogin(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqAttachFacebookLogin);
    }

    public bool Equals(ReqAttachFacebookLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(guestUUID, other.guestUUID)) return false;
      if (!global::protobuf.Comparator.Equals(facebookId, other.facebookId)) return false;
      if (!global::protobuf.Comparator.Equals(facebookToken, other.facebookToken)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty strings add nothing to the hash.
      if (guestUUID != null && guestUUID.Length != 0) hash ^= guestUUID.GetHashCode();
      if (facebookId != null && facebookId.Length != 0) hash ^= facebookId.GetHashCode();
      if (facebookToken != null && facebookToken.Length != 0) hash ^= facebookToken.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (guestUUID != null) {
        // Field 2 with the length-delimited wire type gives the tag byte (2 << 3) | 2 = 18.
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(guestUUID);
      }
      if (facebookId != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(facebookId);
      }
      if (facebookToken != null) {
        // The tag byte for field 4 is 34; writes follow the order of the field numbers.
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(facebookToken);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (guestUUID != null) {
        // Each present string costs a tag byte plus ComputeStringSize, which includes the length
        // prefix; a 10-character ASCII id adds 12.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(guestUUID);
      }
      if (facebookId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(facebookId);
      }
      if (facebookToken != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(facebookToken);
      }
      return size;
    }

    public void MergeFrom(ReqAttachFacebookLogin other) {
      if (other == null) {
        return;
      }
      // All three fields are overwritten, nulls included, so merging a partly filled message
      // clears the fields it lacks.
      guestUUID = other.guestUUID;
      facebookId = other.facebookId;
      facebookToken = other.facebookToken;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Field 1 and any field number above 4 end up here and are dropped.
            input.SkipLastField();
            break;
          case 2: {
            guestUUID = input.ReadString();
            break;
          }
          case 3: {
            facebookId = input.ReadString();
            break;
          }
          case 4: {
            facebookToken = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
