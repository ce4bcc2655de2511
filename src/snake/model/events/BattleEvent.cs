/*
 * Base class for every battle event. It holds the fields all events share: tick, event key and
 * rejected flag, on protobuf numbers 1, 2 and 4. ApplyEvent and the subclass read, write and size
 * methods are left to subclasses. WriteTo and CalculateSize place the base fields before the
 * subclass fields in one flat message. CalculateTotalPolySize sizes a polymorphic layout in which
 * a type number and the length-prefixed subclass fields sit on two reserved field numbers. A type
 * number without a known class is kept in an _UnknownBattleEvent that holds the number and its raw
 * bytes.
 */
using Google.Protobuf; 
using System.IO; using System; 
using common; 
using Google.Protobuf.Reflection; 
namespace snake.model.events { 
    public abstract class BattleEvent: global::protobuf.IPolyMessage, global::Google.Protobuf.IMessage {
        // num: 1* 
        public int tickNum; 
        // num: 2* 
        public EventKey eventKey; 
        // num: 4* 
        public bool rejected; 
        /// <summary>
        /// Applies the event to the battle state reached through the context.
        /// </summary>
        public abstract void ApplyEvent(BattleProcessContext context); 

        protected BattleEvent() {}

        /** Polymorphism Deserialization */
        public static global::snake.model.events.BattleEvent UnknownInstance(int polyTypeNumber, byte[] data) {
            return new _UnknownBattleEvent() {
                _inheritanceType = polyTypeNumber,
                _inheritanceBytes = data
            };
        }

        /// <summary>
        /// Sets a base field from a boxed value by protobuf number. A mismatched boxed type throws
        /// InvalidCastException from the cast. Any other number returns false and changes nothing.
        /// </summary>
        public bool SetAbstractMessageField(int fieldNumber, object value) {
            switch (fieldNumber) {
                default:
                    return false;
                case 1:
                    tickNum = (int) value;
                    return true;
                case 2:
                    eventKey = (EventKey) value;
                    return true;
                case 4:
                    rejected = (bool) value;
                    return true;
            }
        }

        /** Write from base class */
        public void WriteTo(CodedOutputStream output)
        {
            WriteAbstractMessageTo(output);
            WriteSubMessageTo(output);
        }

        public void WriteAbstractMessageTo(CodedOutputStream output)
        {
            // Defaults are skipped: a zero tick, a null key and a false flag write nothing.
            if (tickNum != 0) {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt32(tickNum);
            }
            if (eventKey != null) {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(eventKey);
            }
            if (rejected) {
                output.WriteTag(4, WireFormat.WireType.Varint);
                output.WriteBool(rejected);
            }
        }

        /** Calculate from base class */
        public int CalculateSize()
        {
            // Both parts must match what WriteTo writes, in the same order.
            return CalculateAbstractMessageSize() + CalculateSubMessageSize();
        }

        public int CalculateAbstractMessageSize()
        {
            int size = 0;
            if (tickNum != 0) {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(tickNum);
            }
            if (eventKey != null) {
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeMessageSize(eventKey);
            }
            if (rejected) {
                size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeBoolSize(rejected);
            }
            return size;
        }

        /// <summary>
        /// Unknown events return their stored number. All others are looked up by runtime type in
        /// the polymorphism registry.
        /// </summary>
        public int GetInheritanceType() {
            if (this is _UnknownBattleEvent) {
                return ((_UnknownBattleEvent) this)._inheritanceType;
            }
            return global::protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
        }

        public virtual int CalculateTotalPolySize()
        {
            int size = 0;
            int inheritanceType = GetInheritanceType();
            // Each reserved tag takes 4 bytes, since 999999 shifted left by 3 needs a 4-byte
            // varint. With type number 7 and a 10-byte sub-message, the total is 4 + 1 for the
            // type, 4 for the second tag, and 1 + 10 for the length prefix and body: 20 bytes
            // before the base fields are added.
            size += CodedOutputStream.ComputeTagSize(999999) + CodedOutputStream.ComputeInt32Size(inheritanceType);
            size += CodedOutputStream.ComputeTagSize(999998);
            int subMessageSize = CalculateSubMessageSize();
            size += CodedOutputStream.ComputeInt32Size(subMessageSize) + subMessageSize;
            size += CalculateAbstractMessageSize();
            return size;
        }

        public abstract object CloneMessage();

        public abstract void ReadFrom(CodedInputStream input);

        /** Sub-classes write method : DO NOT invoke this method directly */
        public abstract void WriteSubMessageTo(CodedOutputStream output);

        public abstract int CalculateSubMessageSize();

    } 
}
