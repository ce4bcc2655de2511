/*
 * Abstract base for spell stats messages: it holds id, level and durationTicks as fields 1, 3 and
 * 8. Writing and sizing run the base part first and then the subclass's sub-message part. Values
 * from a generic reader are applied by field number through SetAbstractMessageField. Types without
 * a registered class become an _UnknownSpellStats that keeps its type number and bytes.
 * CalculateTotalPolySize sizes a wrapped form holding the type number, a length-prefixed
 * sub-message and the base fields.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
  public abstract class SpellStats : protobuf.IPolyMessage, IMessage
  {
      
      public string id = default(string);
      public int level = default(int);
      public int durationTicks = default(int);

      public abstract void ReadFrom(pb::CodedInputStream input);
      
      public abstract void WriteSubMessageTo(CodedOutputStream output);
      
      public abstract int CalculateSubMessageSize();
      
      public abstract object CloneMessage();
      
      protected SpellStats() {

      }
      
      /// <summary>
      /// Stores the given type number so GetInheritanceType can still report it without a
      /// registered class.
      /// </summary>
      public static SpellStats UnknownInstance(int polyTypeNumber, byte[] data) {
          return new _UnknownSpellStats() {_inheritanceType = polyTypeNumber, _inheritanceBytes = data};
      }
      
      /// <summary>
      /// Unboxes value by field number, so it must carry the type SpellStatsFieldReader produces
      /// for that number; a mismatched type throws InvalidCastException. Numbers other than 1, 3
      /// and 8 return false and change nothing.
      /// </summary>
      public bool SetAbstractMessageField(int fieldNumber, object value) {
          switch (fieldNumber) {
              default: return false;
                  case 1: {
                  id = (string) value;
                  return true;
              }
                  case 3: {
                  level = (int) value;
                  return true;
              }
                  case 8: {
                  durationTicks = (int) value;
                  return true;
              }
          }
      }
      
      public void WriteTo(CodedOutputStream output) {
          WriteAbstractMessageTo(output);
          WriteSubMessageTo(output);
      }
      
      public void WriteAbstractMessageTo(CodedOutputStream output) {
          if (id != null) {
              // Tag 10 is field 1 with wire type 2; the test is only for null, so an empty id is
              // still written, as 2 bytes.
              output.WriteRawTag(10);
              output.WriteString(id);
          }
          if (level != 0) {
              // 24 is field 3 and 64 is field 8, both with wire type 0.
              output.WriteRawTag(24);
              output.WriteInt32(level);
          }
          if (durationTicks != 0) {
              output.WriteRawTag(64);
              output.WriteInt32(durationTicks);
          }
      }
      
      public int CalculateSize() {
          return CalculateAbstractMessageSize() + CalculateSubMessageSize();
      }
      
      public int CalculateAbstractMessageSize()
      {
          int size = 0;
          if (id != null) {
              size += 1 + CodedOutputStream.ComputeStringSize(id);
          }
          if (level != 0) {
              size += 1 + CodedOutputStream.ComputeInt32Size(level);
          }
          if (durationTicks != 0) {
              size += 1 + CodedOutputStream.ComputeInt32Size(durationTicks);
          }

          return size;
      }
      
      public int GetInheritanceType() {
          if (this is _UnknownSpellStats) {
              return ((_UnknownSpellStats) this)._inheritanceType;
          }
          // A registered class gets its number from the registry entry for its runtime type.
          return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
      }
      
      public virtual int CalculateTotalPolySize()
      {
          int size = 0;
          int inheritanceType = GetInheritanceType();
          // Field 999999 gives a tag of four varint bytes; a type number below 128 adds one byte.
          size += CodedOutputStream.ComputeTagSize(999999) + CodedOutputStream.ComputeInt32Size(inheritanceType);

          // write bytes
          size += CodedOutputStream.ComputeTagSize(999998);
          int byteSize = CalculateSubMessageSize();
          // Sub-message fields are counted inside a length-delimited block and base fields outside
          // it: for MissileRainSpellStats with damage 5 the block is 4 + 1 + 3 bytes.
          size += CodedOutputStream.ComputeInt32Size(byteSize) + byteSize;
          
          size += CalculateAbstractMessageSize();

          return size;
      }
  }
}
