namespace Google.Protobuf {
    /// <summary>
    /// Provides functionality for efficiently constructing a byte array from a read-only stream.
    /// </summary>
    internal static class ByteArray {
        private const int CopyThreshold = 12;

        /// <summary>
        /// Copies count bytes from src[srcOffset] to dst[dstOffset]. Copies of 12 bytes or fewer
        /// use a byte loop instead of Buffer.BlockCopy.
        /// </summary>
        internal static void Copy(byte[] src, int srcOffset, byte[] dst, int dstOffset, int count) {
            // Inline small copies for performance.
            if (count > CopyThreshold) {
                System.Buffer.BlockCopy(src, srcOffset, dst, dstOffset, count);
            } else {
                for (int i = srcOffset, j = srcOffset + count; i < j; i++) {
                    dst[dstOffset++] = src[i];
                }
            }
        }

        internal static void Reverse(byte[] bytes) {
            // Works in place. Arrays of length 0 or 1 are left unchanged.
            for (int i = 0, j = bytes.Length - 1; i < j; i++, j--) {
                byte tmp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = tmp;
            }
        }
    }
}
