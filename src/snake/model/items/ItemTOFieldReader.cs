/*
 * Decodes a single field of an ItemTO from a protobuf stream into an IPolyFieldValue tagged with
 * its field number, choosing the value type by field number. GetAbstractionType ties the reader to
 * ItemTO, and the static instance lets callers share one stateless reader.
 */
using protobuf;
using Google.Protobuf;
using System;
using snake.gameconfig;

namespace snake.model.items
{
    public class ItemTOFieldReader : IPolyMessageFieldReader
    {
        public static ItemTOFieldReader instance = new ItemTOFieldReader();

        public IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input)
        {
            IPolyFieldValue fieldValue = new IPolyFieldValue(fieldNumber);
            switch (fieldNumber) {

                // Unlisted field numbers (2, 5 and anything above 8) are skipped and flagged
                // ignore, leaving value unset. Placing default first does not change how the C#
                // switch matches.
                default:
                    input.SkipLastField();
                    fieldValue.ignore = true;
                    break;
                // Field 1 is a 32-bit varint, stored boxed in value.
                case 1: {
                    int value = 0;
                    value = input.ReadInt32();
                    fieldValue.value = value;
                    break;
                }
                case 3: {
                    string value = null;
                    value = input.ReadString();
                    fieldValue.value = value;
                    break;
                }
                case 4: {
                    // Field 4 is an embedded LongPosition. Because value starts null, a new object
                    // is always allocated and then filled from the stream.
                    snake.gameconfig.LongPosition value = null;
                    if (value == null) {
                        value = new snake.gameconfig.LongPosition();
                    }
                    input.ReadMessage(value);
                    fieldValue.value = value;
                    break;
                }
                case 6: {
                    bool value = false;
                    value = input.ReadBool();
                    fieldValue.value = value;
                    break;
                }
                case 7: {
                    string value = null;
                    value = input.ReadString();
                    fieldValue.value = value;
                    break;
                }
                case 8: {
                    string value = null;
                    value = input.ReadString();
                    fieldValue.value = value;
                    break;
                }
            }
            return fieldValue;
        }
          public Type GetAbstractionType()
          {
             return typeof(ItemTO);
          }

    }
}
