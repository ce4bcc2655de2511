namespace Google.Protobuf {
    /// <summary>
    /// A protocol message: reads its fields from a stream, writes them back, sizes itself and
    /// copies itself.
    /// </summary>
    public interface IMessage {
        /// <summary>Merges the fields read from the input into this message.</summary>
        void ReadFrom(CodedInputStream input);

        void WriteTo(CodedOutputStream output);

        /// <summary>The number of bytes WriteTo writes.</summary>
        int CalculateSize();

        /// <summary>A deep copy of this message.</summary>
        object CloneMessage();
    }

    public interface IMessage<T> : IMessage {
        /// <summary>Merges the given message into this one.</summary>
        void MergeFrom(T message);
    }

    public interface IDeepCloneable<T> {
        T Clone();
    }
}
