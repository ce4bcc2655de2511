/*
 * Defines the error for protobuf reading problems as an IOException, so code that catches
 * IOException also catches it. The internal factory methods each build one with a fixed message
 * for one kind of malformed input.
 */
using System.IO;

namespace Google.Protobuf {
    /// <summary>
    /// Thrown when a message being read is malformed, or a message cannot be handled.
    /// </summary>
    public sealed class InvalidProtocolBufferException : IOException {
        /// <summary>
        /// Public, so other code can raise it with its own message.
        /// </summary>
        public InvalidProtocolBufferException(string message) : base(message) {
        }

        /// <summary>
        /// Internal, so only code in this assembly can create these fixed-message errors.
        /// </summary>
        internal static InvalidProtocolBufferException TruncatedMessage() {
            return new InvalidProtocolBufferException(
                "While parsing a protocol message, the input ended unexpectedly in the middle of a field.");
        }

        internal static InvalidProtocolBufferException NegativeSize() {
            return new InvalidProtocolBufferException("CodedInputStream encountered an embedded string or message which claimed to have negative size.");
        }

        internal static InvalidProtocolBufferException MalformedVarint() {
            return new InvalidProtocolBufferException("CodedInputStream encountered a malformed varint.");
        }

        internal static InvalidProtocolBufferException InvalidTag() {
            return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
        }

        internal static InvalidProtocolBufferException InvalidWireType() {
            return new InvalidProtocolBufferException("Protocol message contained a tag with an invalid wire type.");
        }

        internal static InvalidProtocolBufferException RecursionLimitExceeded() {
            return new InvalidProtocolBufferException("Protocol message had too many levels of nesting.");
        }
    }
}
