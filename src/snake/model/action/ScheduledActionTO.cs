/*
 * Defines the common base for scheduled battle actions. Each subclass implements Apply, which
 * returns the next tick to run or -1, along with its own field serialization. The base writes a
 * message as its own empty part followed by the subclass part. It computes the polymorphic wrapper
 * size from a type number that is either looked up in PolymorphismRegistry or stored on an unknown
 * instance.
 */
using System;
using protobuf;

namespace snake.model.action
{
    /* Base for scheduled actions, serialized as poly messages.
    *   Subclasses override CalculateSubMessageSize(), ReadFrom(), WriteSubMessageTo(),
    *   CloneMessage(), GetHashCode(), Equals(Object other) and provide Clone()
    * */
    public abstract class ScheduledActionTO : IPolyMessage, Google.Protobuf.IMessage
    {
        /// <summary>
        /// Wraps a type number and its raw bytes in an _UnknownScheduledActionTO;
        /// GetInheritanceType later returns that stored number instead of asking the registry.
        /// </summary>
        public static ScheduledActionTO UnknownInstance(int polyTypeNumber, byte[] data)
        {
            return new _UnknownScheduledActionTO() {_inheritanceType = polyTypeNumber, _inheritanceBytes = data};
        }

        /// <returns> returns the next TickNum to Run the action or -1 if no need for further actions</returns>
        public abstract int Apply(BattleProcessContext battleProcessContext);

        public bool SetAbstractMessageField(int fieldNumber, object value)
        {
            // The base declares no fields, so every field number falls through and false is
            // returned.
            switch (fieldNumber)
            {
            }

            return false;
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            WriteAbstractMessageTo(output);
            WriteSubMessageTo(output);
        }

        public void WriteAbstractMessageTo(Google.Protobuf.CodedOutputStream output)
        {
        }

        public abstract void ReadFrom(Google.Protobuf.CodedInputStream input);

        public int CalculateSize()
        {
            return CalculateAbstractMessageSize() + CalculateSubMessageSize();
        }

        public int CalculateAbstractMessageSize()
        {
            int size = 0;

            return size;
        }

        public abstract void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output);

        public abstract int CalculateSubMessageSize();

        public int GetInheritanceType()
        {
            if (this is _UnknownScheduledActionTO)
            {
                return ((_UnknownScheduledActionTO) this)._inheritanceType;
            }

            // For known types the number comes from the registry entry for the runtime type, so
            // each subclass must be registered there.
            return PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
        }

        public abstract object CloneMessage();

        /// <summary>
        /// Sums a tag 999999 with the type number, a tag 999998 with a length prefix and the
        /// sub-message bytes, and the base part, which is 0. Each of those tags takes four bytes,
        /// since 999999 &lt;&lt; 3 needs 23 bits.
        /// </summary>
        public virtual int CalculateTotalPolySize()
        {
            int size = 0;
            int inheritanceType = GetInheritanceType();


            size += Google.Protobuf.CodedOutputStream.ComputeTagSize(999999) +
                    Google.Protobuf.CodedOutputStream.ComputeInt32Size(inheritanceType);

            size += Google.Protobuf.CodedOutputStream.ComputeTagSize(999998);
            int subSize = CalculateSubMessageSize();
            size += Google.Protobuf.CodedOutputStream.ComputeInt32Size(subSize) + subSize;

            size += CalculateAbstractMessageSize();

            return size;
        }
    }
}
