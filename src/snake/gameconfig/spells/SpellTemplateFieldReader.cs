/*
 * Reads one SpellTemplate field value, by number, from a stream whose tag the caller has already
 * read, and returns it boxed in an IPolyFieldValue carrying that number. Numbers 1, 6, 13 and 18
 * give strings, 12 gives a SpellTargetType and 21 gives a bool. Numbers 4, 5, 8 to 11, 14 to 17,
 * 19, 20, 22 and 23 give ints. Any other number, such as 2, 3 or 7, is skipped and flagged ignore,
 * and GetAbstractionType names SpellTemplate as the owner of these fields.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using protobuf;

namespace snake.gameconfig.spells
{
    public class SpellTemplateFieldReader : IPolyMessageFieldReader
    {
  
        /// <summary>
        /// Stateless, so this single shared instance can be handed to every caller.
        /// </summary>
        public static SpellTemplateFieldReader instance = new SpellTemplateFieldReader();
        
        /// <summary>
        /// Reads exactly one value per call; the caller loops over the tags, so a number seen twice
        /// produces two results.
        /// </summary>
        public IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
            IPolyFieldValue fieldValue = new IPolyFieldValue(fieldNumber);
            switch (fieldNumber) {
                default:
                     // SkipLastField uses the tag last read from input to know how many bytes to
                     // pass over, so the caller must read the tag from this same stream.
                     input.SkipLastField();
                     // is unknown field
                     fieldValue.ignore = true;
                     break;
                    // Case order in the switch has no effect; each case only chooses which Read
                    // call decodes the value.
                    case 1: {
                     string value = default(string);
                     value = input.ReadString();
                     fieldValue.value = value;
                     break;
                }
                    case 6: {
                     string value = default(string);
                     value = input.ReadString();
                     fieldValue.value = value;
                     break;
                }
                    case 8: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 9: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 10: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 11: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 12: {
                     SpellTargetType value = default(SpellTargetType);
                     // ReadEnum returns an int, and the cast keeps values that match no
                     // SpellTargetType member instead of rejecting them.
                     value = (SpellTargetType) input.ReadEnum();
                     fieldValue.value = value;
                     break;
                }
                    case 13: {
                     string value = default(string);
                     value = input.ReadString();
                     fieldValue.value = value;
                     break;
                }
                    case 14: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 15: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    // Cases 4 and 5 sit after 15 but decode ints like the neighbouring cases.
                    case 4: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 5: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 16: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 17: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 18: {
                     string value = default(string);
                     value = input.ReadString();
                     fieldValue.value = value;
                     break;
                }
                    case 19: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 20: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 21: {
                     bool value = default(bool);
                     // Boxed as a bool, not an int, so a receiver must unbox field 21 as bool.
                     value = input.ReadBool();
                     fieldValue.value = value;
                     break;
                }
                    case 22: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 23: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
            }
            // The returned object is new for each call, with ignore left unset for every known
            // number.
            return fieldValue;
        }
        
        /// <summary>
        /// Names the abstract type whose fields this reader decodes.
        /// </summary>
        public Type GetAbstractionType() {
            return typeof(SpellTemplate);
        }
    }
}
