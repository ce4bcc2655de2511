/*
 * Reads one SpellStats base field value from a stream whose tag the caller has already read, and
 * returns it boxed together with its field number. Field 1 yields a string and fields 3 and 8
 * yield ints, the types SpellStats.SetAbstractMessageField casts back. Any other number is skipped
 * and marked ignore.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using protobuf;

namespace snake.gameconfig.spells
{
    public class SpellStatsFieldReader : IPolyMessageFieldReader
    {
  
        /// <summary>
        /// The reader holds no fields, so one shared instance serves every caller.
        /// </summary>
        public static SpellStatsFieldReader instance = new SpellStatsFieldReader();
        
        public IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
            IPolyFieldValue fieldValue = new IPolyFieldValue(fieldNumber);
            switch (fieldNumber) {
                default:
                     // Relies on the tag just read from this same input to know how far to skip.
                     input.SkipLastField();
                     // is unknown field
                     fieldValue.ignore = true;
                     break;
                    case 1: {
                     string value = default(string);
                     value = input.ReadString();
                     fieldValue.value = value;
                     break;
                }
                    case 3: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
                    case 8: {
                     int value = default(int);
                     value = input.ReadInt32();
                     fieldValue.value = value;
                     break;
                }
            }
            return fieldValue;
        }
        
        public Type GetAbstractionType() {
            return typeof(SpellStats);
        }
    }
}
