/*
 * Holds two optional strings, ticket in field 1 and guestUUID in field 2, and encodes, sizes and
 * decodes them with direct Google.Protobuf stream calls. Null is the absent state: WriteTo and
 * CalculateSize skip a null string, while an empty string is still written as a tag with zero
 * length.
 */
namespace snake.game.proto {
  public class RespLogin : global::Google.Protobuf.IMessage<RespLogin>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespLogin>, global::Google.Protobuf.IDeepCloneable<RespLogin> {
    public string ticket = null;
    public string guestUUID = null;

    public RespLogin() { }
    public RespLogin(RespLogin other): this() {
      // Strings are immutable, so sharing the references is enough for an independent copy.
      ticket = other.ticket;
      guestUUID = other.guestUUID;
    }
    public RespLogin Clone() {return new RespLogin(this);}
    public object CloneMessage() {return new RespLogin(this);}
    public override bool Equals(object other) {return Equals(other as RespLogin);}
    public bool Equals(RespLogin other) {
      if (ReferenceEquals(other, null)) {return false;}
      if (ReferenceEquals(other, this)) {return true;}
      if (!protobuf.Comparator.Equals(ticket, other.ticket)) {return false;}
      if (!protobuf.Comparator.Equals(guestUUID, other.guestUUID)) {return false;}
      return true;
    }
    public override int GetHashCode() {
      int hash = 1;
      // Null and empty strings both leave the hash untouched, so they hash alike.
      if (ticket != null && ticket.Length != 0) hash ^= ticket.GetHashCode();
      if (guestUUID != null && guestUUID.Length != 0) hash ^= guestUUID.GetHashCode();
      return hash;
    }
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      if (ticket != null) {
        // Field 1 with the length-delimited wire type gives tag byte 10, below 128, hence the
        // single tag byte counted in CalculateSize.
        output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(ticket);
      }
      if (guestUUID != null) {
        output.WriteTag(2, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(guestUUID);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (ticket != null) {
        // ComputeStringSize covers the length prefix plus the UTF-8 bytes; for "abc" that is 1 +
        // 3, so the whole field takes 5 bytes.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(ticket);
      }
      if (guestUUID != null) {
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(guestUUID);
      }
      return size;
    }
    public void MergeFrom(RespLogin other) {
      if (other == null) {
        return;
      }
      // Both strings are taken from other as they are, null included.
      ticket = other.ticket;
      guestUUID = other.guestUUID;
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            input.SkipLastField();
            break;
          }
          case 1: {
            // If field 1 appears more than once, the last value read is kept.
            ticket = input.ReadString();
            break;
          }
          case 2: {
            guestUUID = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
