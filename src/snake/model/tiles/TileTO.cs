/*
 * Abstract base for board tiles that are protobuf messages of several subtypes. It holds the
 * shared fields and encodes and sizes them, while each subclass handles its own fields, its
 * decoding and its per-tick behaviour. WriteTo and CalculateSize combine the shared part with the
 * subclass part. Unregistered subtypes are kept as raw bytes together with their type number.
 */
using snake;
using Google.Protobuf;
using System;
using pb = global::Google.Protobuf;
namespace snake.model.tiles {

  public abstract class TileTO : protobuf.IPolyMessage {

    public int id;

    public string templateId;

    public snake.model.BoundingBoxTO bound;

    public int nextActiveTick;

    public bool isValid;

    protected TileTO() {
    }

    /// <summary>
    /// Keeps an unrecognized subtype's type number and raw bytes, so GetInheritanceType can still
    /// report the number.
    /// </summary>
    public static TileTO UnknownInstance(int polyTypeNumber, byte[] data) {
      var result = new _UnknownTileTO();
      result._inheritanceType = polyTypeNumber;
      result._inheritanceBytes = data;
      return result;
    }

    /// <summary>
    /// Sets a base field by its wire field number and returns false for numbers not listed. The
    /// value must be boxed as the field's exact type, or the cast fails.
    /// </summary>
    public bool SetAbstractMessageField(int fieldNumber, System.Object value) {
      switch(fieldNumber) {
          case 1: { // id
            id = (int)value;
            return true;
          }
          case 3: { // templateId
            templateId = (string)value;
            return true;
          }
          case 4: { // bound
            bound = (snake.model.BoundingBoxTO)value;
            return true;
          }
          case 5: { // nextActiveTick
            nextActiveTick = (int)value;
            return true;
          }
          case 6: { // isValid
            isValid = (bool)value;
            return true;
          }
          case 7: { // mappedPlayerId
            mappedPlayerId = (int)value;
            return true;
          }
          default:
            return false;
      }
    }

    public abstract void ActivateTile(BattleProcessContext context);

    public abstract void TickTile(BattleProcessContext context);

    public void WriteTo(pb::CodedOutputStream output) {
      WriteAbstractMessageTo(output);
      WriteSubMessageTo(output);
    }

    /// <summary>
    /// Each field is written only when it differs from its default, so the size method below must
    /// use the same conditions. The tags are field number shifted left by 3 plus wire type, for
    /// example 26 is field 3 with length-delimited type.
    /// </summary>
    public void WriteAbstractMessageTo(pb::CodedOutputStream output) {
      if (id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(id);
      }
      if (templateId != null) {
        output.WriteRawTag(26);
        output.WriteString(templateId);
      }
      if (bound != null) {
        output.WriteRawTag(34);
        output.WriteMessage(bound);
      }
      if (nextActiveTick != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(nextActiveTick);
      }
      if (isValid != false) {
        output.WriteRawTag(48);
        output.WriteBool(isValid);
      }
      // The default here is -1, not 0, so a zero value is still written.
      if (mappedPlayerId != -1) {
        output.WriteRawTag(56);
        output.WriteInt32(mappedPlayerId);
      }
    }

    public abstract void ReadFrom(pb::CodedInputStream input);

    public int CalculateSize() {
      return CalculateAbstractMessageSize() + CalculateSubMessageSize();
    }

    public int CalculateAbstractMessageSize() {
      int size = 0;
      if (id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(id);
      }
      if (templateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(templateId);
      }
      if (bound != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(bound);
      }
      if (nextActiveTick != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(nextActiveTick);
      }
      if (isValid != false) {
        size += 1 + 1;
      }
      if (mappedPlayerId != -1) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(mappedPlayerId);
      }
      return size;
    }

    public abstract void WriteSubMessageTo(pb::CodedOutputStream output);

    public abstract int CalculateSubMessageSize();

    /// <summary>
    /// Unknown instances report their stored number. Any other subtype needs a registration in the
    /// polymorphism registry.
    /// </summary>
    public int GetInheritanceType() {
      if (this is _UnknownTileTO) {
        return (this as _UnknownTileTO)._inheritanceType;
      }
      return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
    }

    /// <summary>
    /// Defaults to -1, the value that serialization and hashing treat as unset.
    /// </summary>
    public int mappedPlayerId = -1;

    /// <summary>
    /// Sums the type number with its fixed overhead, another four bytes, the length-prefixed
    /// subclass part and the base part. For example, with type number 3, an enabled lightning tile
    /// whose sub-message is 3 bytes, and all base fields at their defaults: 4 + 1 + 4 + (1 + 3) + 0
    /// = 13.
    /// </summary>
    public virtual int CalculateTotalPolySize() {
      int size = 0;
      int typeNumber = GetInheritanceType();
      size += 4 + pb::CodedOutputStream.ComputeInt32Size(typeNumber);
      size += 4;
      var subMessageSize = CalculateSubMessageSize();
      size += pb::CodedOutputStream.ComputeInt32Size(subMessageSize) + subMessageSize;
      size += CalculateAbstractMessageSize();
      return size;
    }

    public abstract object CloneMessage();

  }
}
