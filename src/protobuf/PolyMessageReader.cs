using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace protobuf {
    /// <summary>
    /// Read a polymorphic proto message.
    /// </summary>
    public static class PolyMessageReader {
        /// <summary>
        /// Read a polymorphic proto message from a byte[].
        /// </summary>
        /// <param name="reader">reader used to read the simple abstract fields. Certain fields are ignored by the reader for perf reasons.</param>
        /// <param name="data">serialized bytes of the polymorphic message.</param>
        public static T ReadFrom<T>(IPolyMessageFieldReader reader, byte[] data) where T : IPolyMessage {
            return ReadFrom<T>(reader, new CodedInputStream(data));
        }
        
        /// <summary>
        /// Read a polymorphic proto message from a stream.
        /// </summary>
        /// <param name="reader">reader used to read the simple abstract fields. Certain fields are ignored by the reader for perf reasons.</param>
        /// <param name="input">stream input that is read. After reading the abstract poly header, the contents are put into a byte[] for the factory-associated class to read. This is necessary to provide well-defined results under all incompatible changes.</param>
        /// <returns>a to returned instance of a message. If a subclass of the abstract type is found, the resulting instance will be of the subclass type. Otherwise the abstract type's 'UnknownInstance' method creates the instance from the type id and the raw child data.</returns>
        public static T ReadFrom<T>(IPolyMessageFieldReader reader, CodedInputStream input) where T : IPolyMessage {
            // A stream without field 999999 leaves the id at 0, and one without 999998 leaves the
            // child data empty. Lookup and UnknownInstance then get those defaults.
            int typeId = 0;
            byte[] childData = new byte[0];
            // Abstract fields are collected first and applied after the child is built. This lets
            // them appear anywhere in the stream.
            List<IPolyFieldValue> simpleFieldVals = new List<IPolyFieldValue>();

            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                int number = WireFormat.GetTagFieldNumber(tag);
                switch (number) {
                    default:
                        // Every field other than the two reserved numbers goes to the reader.
                        // Values it flags as ignored are dropped.
                        var pfv = reader.ReadField(number, input);
                        if (!pfv.ignore) {
                            simpleFieldVals.Add(pfv);
                        }
                        break;

                    // The reserved numbers must match the ones PolyMessageWriter emits.
                    case 999999:
                        typeId = input.ReadInt32();
                        break;
                    case 999998:
                        childData = input.ReadBytesArray();
                        break;
                }
            }

            // A null result means the id is not registered for this abstract type. This covers ids
            // from newer peers.
            Polymorphism poly = PolymorphismRegistry.GetInstance()
                .GetPolymorphism(new PolymorphismId(reader.GetAbstractionType(), typeId));
            T msg;
            if (poly == null) {
                msg =
                    (T)reader.GetAbstractionType().GetMethod("UnknownInstance").Invoke(null, new object[] { typeId, childData });
            }
            else {
                msg = (T)poly.creator.NewInstance();
                // The child is parsed from its own buffer, so a subclass that reads too much or
                // too little cannot consume the abstract fields.
                CodedInputStream subStream = new CodedInputStream(childData);
                msg.ReadFrom(subStream);
            }

            for (int j = 0; j < simpleFieldVals.Count; j++) {
                // Applied after the child's ReadFrom, so the child parse cannot overwrite these
                // values.
                msg.SetAbstractMessageField(simpleFieldVals[j].fieldNumber, simpleFieldVals[j].value);
            }

            return msg;
        }
    }
}
