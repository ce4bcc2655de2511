using Google.Protobuf;

namespace protobuf {
    /// Proto polymorphic builder
    /// Stores and wraps a polymorphic proto message, which supports fast WireTypeLengthDelimited proto message
    /// intermingling.
    public class PolyMessageBuilder<T> : IMessage where T : IPolyMessage {
        /// <summary>
        /// Stays null after the reader-only constructor until ReadFrom runs; CalculateSize and
        /// CloneMessage throw while it is null.
        /// </summary>
        private IPolyMessageFieldReader reader;
        private T msg;

        /// <summary>Builder for an unknown message, reader will attempt to read into it's Simple Fields
        /// <see cref="PolyMessageFieldReader"/>
        /// </summary>
        public PolyMessageBuilder(IPolyMessageFieldReader reader) {
            this.reader = reader;
        }

        /// <summary>Builder for a known message, reader will attempt to harvest it's results into
        /// <see cref="PolyMessageFieldReader"/>
        /// </summary>
        public PolyMessageBuilder(T msg, IPolyMessageFieldReader reader) {
            this.msg = msg;
            this.reader = reader;
        }

        public void ReadFrom(CodedInputStream input) {
            // Replaces any message passed to the constructor. The result may be the registered
            // subclass or the abstract type's UnknownInstance.
            msg = PolyMessageReader.ReadFrom<T>(reader, input);
        }

        public void WriteTo(CodedOutputStream output) {
            // The writer itself emits the type id and child length, so this builder adds no
            // framing of its own.
            PolyMessageWriter.WriteTo(output, msg);
        }

        public int CalculateSize() {
            if (msg != null) {
                return msg.CalculateTotalPolySize();
            }

            // A builder without a message cannot report a size. Failing here keeps a wrong length
            // prefix from being written.
            throw new InvalidProtocolBufferException("CalculateSize failure . poly msg is missing for abstract type " +
                reader.GetAbstractionType().Name);
        }

        public object CloneMessage() {
            if (msg != null) {
                return msg.CloneMessage();
            }

            throw new InvalidProtocolBufferException("CloneMessage failure. poly msg is missing for abstract type " +
                reader.GetAbstractionType().Name);
        }

        /// <summary>
        /// Get the Polymorphic message. This representation of the message contains both generic and known message
        /// data bundled into one message class.
        /// </summary>
        /// <returns></returns>
        public T GetMessage() {
            return msg;
        }
    }
}
