using System.IO;
using Google.Protobuf;

namespace protobuf {
    public static class PolyMessageWriter {
        public static byte[] ToBytes(IPolyMessage msg) {
            MemoryStream stream = new MemoryStream();
            CodedOutputStream output = new CodedOutputStream(stream);
            WriteTo(output, msg);
            // CodedOutputStream buffers internally. Without this flush the last bytes would be
            // missing from ToArray.
            output.Flush();
            stream.Flush();
            output.Dispose();
            // MemoryStream.ToArray still returns the data after the stream is disposed.
            return stream.ToArray();
        }

        /// <summary>
        /// Write out a polymorphic proto message: the type id, the length-delimited sub message data,
        /// followed by the abstract message fields.
        /// </summary>
        public static void WriteTo(CodedOutputStream output, IPolyMessage msg) {
            int id = msg.GetInheritanceType();
            output.WriteTag(999999, WireFormat.WireType.Varint);
            output.WriteInt32(id);
            output.WriteTag(999998, WireFormat.WireType.LengthDelimited);
            // The length prefix must equal exactly what WriteSubMessageTo writes. Otherwise a
            // reader misplaces every field that follows.
            output.WriteLength(msg.CalculateSubMessageSize());

            msg.WriteSubMessageTo(output);
            // Abstract fields follow the child block. The reader accepts them in any position.
            msg.WriteAbstractMessageTo(output);
        }
    }
}
