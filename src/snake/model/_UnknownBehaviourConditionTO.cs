/*
 * Carries a behaviour condition as an inheritance type number plus raw protobuf bytes. Reading
 * stores field 999999 as the type and field 999998 as the bytes and skips every other field.
 * Writing emits only the stored bytes, raw and without the type or any tag. The condition always
 * counts as met. Copying, cloning and merging assign the same byte array reference rather than
 * duplicating it.
 */
using System;
using common;
using snake.gameconfig;

namespace snake.model
{
    public class _UnknownBehaviourConditionTO : snake.model.BehaviourConditionTO, Google.Protobuf.IMessage<_UnknownBehaviourConditionTO>
    {
        public _UnknownBehaviourConditionTO() : base() { }

        public int _inheritanceType = 0;
        public byte[] _inheritanceBytes = null;
        public _UnknownBehaviourConditionTO(_UnknownBehaviourConditionTO other)
            : this()
        {
            _inheritanceType = other._inheritanceType;
            _inheritanceBytes = other._inheritanceBytes;
        }

        public override bool ConditionIsMet(BehaviourContext context)
        {
            // Always met, so nothing gated on this condition is ever blocked by it.
            return true;
        }


        public _UnknownBehaviourConditionTO Clone()
        {
            return new _UnknownBehaviourConditionTO(this);
        }

        public override Object CloneMessage()
        {
            return new _UnknownBehaviourConditionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as _UnknownBehaviourConditionTO);
        }

        public bool Equals(_UnknownBehaviourConditionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (_inheritanceType != other._inheritanceType) return false;
            // Byte contents are compared through protobuf.Comparator rather than by reference.
            if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;

            // Default values are left out of the hash, so a fresh instance hashes to 1.
            if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
            if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
            return hash;
        }


        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (_inheritanceBytes != null)
            {
                // The bytes are written without a tag, which matches CalculateSubMessageSize
                // counting only their length.
                output.WriteRawBytes(_inheritanceBytes);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (_inheritanceBytes != null)
            {
                size += _inheritanceBytes.Length;
            }
            return size;
        }

        public void MergeFrom(_UnknownBehaviourConditionTO other)
        {
            if (other == null)
            {
                return;
            }
            // Merging overwrites both fields even when the other's values are defaults; a null
            // other changes nothing.
            _inheritanceType = other._inheritanceType;
            _inheritanceBytes = other._inheritanceBytes;
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 999999:
                        _inheritanceType = input.ReadInt32();
                        break;
                    case 999998:
                        _inheritanceBytes = input.ReadBytesArray();
                        break;
                }
            }
        }
    }
}
