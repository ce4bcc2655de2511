namespace Google.Protobuf {
    /// <summary>
    /// Immutable array of bytes.
    /// </summary>
    public sealed class ByteString {
        private readonly byte[] bytes;

        private ByteString(byte[] bytes) {
            this.bytes = bytes;
        }

        /// <summary>Copies the given bytes, so later changes to the array do not reach the ByteString.</summary>
        public static ByteString CopyFrom(params byte[] bytes) {
            return new ByteString((byte[])bytes.Clone());
        }
    }
}
