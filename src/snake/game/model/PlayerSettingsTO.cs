/*
 * Stores two control enums and two sound switches, and serializes them as protobuf varint fields 1
 * to 4. WriteTo, CalculateSize and GetHashCode share one default test per field, so an object left
 * entirely at defaults encodes to zero bytes. ReadFrom casts the decoded numbers straight back to
 * the enum types.
 */
namespace snake.game.model
{
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using protobuf;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Control and sound settings; TAP_HERE, LeftHand and false are the defaults and are never written.
    /// </summary>
    public class PlayerSettingsTO : IMessage<PlayerSettingsTO>, IMessage, IEquatable<PlayerSettingsTO>, IDeepCloneable<PlayerSettingsTO>
    {
        public ControlType controlType;
        public ControlLayout controlLayout;
        public bool soundEffectsOn;
        public bool musicOn;

        public PlayerSettingsTO()
        {
        }

        /// <summary>
        /// All four fields are value types, so assigning them gives an independent copy.
        /// </summary>
        public PlayerSettingsTO(PlayerSettingsTO other) : this()
        {
            this.controlType = other.controlType;
            this.controlLayout = other.controlLayout;
            this.soundEffectsOn = other.soundEffectsOn;
            this.musicOn = other.musicOn;
        }

        public PlayerSettingsTO Clone()
        {
            return new PlayerSettingsTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerSettingsTO(this);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as PlayerSettingsTO);
        }

        /// <summary>
        /// Compares the four fields directly, enums by value; null is never equal.
        /// </summary>
        public bool Equals(PlayerSettingsTO other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (this.controlType != other.controlType)
            {
                return false;
            }
            if (this.controlLayout != other.controlLayout)
            {
                return false;
            }
            if (this.soundEffectsOn != other.soundEffectsOn)
            {
                return false;
            }
            if (this.musicOn != other.musicOn)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// bool.GetHashCode is 1 for true, so soundEffectsOn alone gives 1 ^ 1 = 0. With musicOn
        /// also on, the result returns to 1, the same as all defaults; Equals separates such
        /// collisions.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (this.controlType != ControlType.TAP_HERE)
            {
                hash ^= this.controlType.GetHashCode();
            }
            if (this.controlLayout != ControlLayout.LeftHand)
            {
                hash ^= this.controlLayout.GetHashCode();
            }
            if (this.soundEffectsOn)
            {
                hash ^= this.soundEffectsOn.GetHashCode();
            }
            if (this.musicOn)
            {
                hash ^= this.musicOn.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Enums are written as their int values through WriteEnum, and each bool is written only
        /// when true.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (this.controlType != ControlType.TAP_HERE)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteEnum((int) this.controlType);
            }
            if (this.controlLayout != ControlLayout.LeftHand)
            {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteEnum((int) this.controlLayout);
            }
            if (this.soundEffectsOn)
            {
                output.WriteTag(3, WireFormat.WireType.Varint);
                output.WriteBool(this.soundEffectsOn);
            }
            if (this.musicOn)
            {
                output.WriteTag(4, WireFormat.WireType.Varint);
                output.WriteBool(this.musicOn);
            }
        }

        /// <summary>
        /// A true bool costs 2 bytes (tag plus a one-byte value), so both sounds on with default
        /// controls gives 4. A negative enum value would take 1 + 10 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (this.controlType != ControlType.TAP_HERE)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) this.controlType);
            }
            if (this.controlLayout != ControlLayout.LeftHand)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) this.controlLayout);
            }
            if (this.soundEffectsOn)
            {
                size += 1 + CodedOutputStream.ComputeBoolSize(this.soundEffectsOn);
            }
            if (this.musicOn)
            {
                size += 1 + CodedOutputStream.ComputeBoolSize(this.musicOn);
            }
            return size;
        }

        /// <summary>
        /// Copies all four values from other without checking for defaults; a null other is
        /// ignored.
        /// </summary>
        public void MergeFrom(PlayerSettingsTO other)
        {
            if (other != null)
            {
                this.controlType = other.controlType;
                this.controlLayout = other.controlLayout;
                this.soundEffectsOn = other.soundEffectsOn;
                this.musicOn = other.musicOn;
            }
        }

        /// <summary>
        /// A field number seen twice keeps its last value. Fields missing from the input keep their
        /// current values, not the defaults.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                int fieldNumber = WireFormat.GetTagFieldNumber(tag);
                switch (fieldNumber)
                {
                    case 1:
                        // The cast accepts any int, so a number with no named ControlType member
                        // is stored as it is.
                        this.controlType = (ControlType) input.ReadEnum();
                        break;

                    case 2:
                        this.controlLayout = (ControlLayout) input.ReadEnum();
                        break;

                    case 3:
                        this.soundEffectsOn = input.ReadBool();
                        break;

                    case 4:
                        this.musicOn = input.ReadBool();
                        break;

                    default:
                        // Field numbers other than 1 to 4 are skipped and dropped.
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}
