/*
 * Holds one boss behaviour's settings from game config and moves them to and from the protobuf
 * wire format. Four int tick counts go out as fields 101 to 104, the minion spawn list as repeated
 * field 105 through the static meta, and the minion behaviour string as field 106.
 * WriteSubMessageTo, CalculateSubMessageSize and ReadFrom must agree on these numbers and on when
 * a field is left out. The copy constructor backs both clone methods, and CreateBehaviourTO hands
 * this very instance to a transfer object.
 */
using protobuf;
using Google.Protobuf;

namespace snake.gameconfig.behaviours
{
    public class BossArcherBehaviourTemplate : BehaviourTemplate, IMessage<BossArcherBehaviourTemplate>
    {
        public int seekPlayerStageTicks;
        public int stationaryShootStageTicks;
        public int shootIntervalTicks;
        public int spawnPreparationTicks;
        public global::System.Collections.Generic.List<NPCSpawnUnit> spawnMinionUnits = new global::System.Collections.Generic.List<NPCSpawnUnit>();
        /// <summary>
        /// Static, so every instance shares it. It binds the list to field 105 as length-delimited
        /// and makes a new NPCSpawnUnit for each element read, and its number must stay equal to
        /// case 105 in ReadFrom.
        /// </summary>
        public static FieldMeta<NPCSpawnUnit> spawnMinionUnitsMeta = new FieldMeta<NPCSpawnUnit>(false, 105, WireFormat.WireType.LengthDelimited, new MessageClassCodec<NPCSpawnUnit>(() => { return new NPCSpawnUnit(); }));
        public global::System.String spawnMinionBehaviour = default;

        public BossArcherBehaviourTemplate() { }
        /// <summary>
        /// Ints and strings are assigned directly, which is harmless for immutable .NET strings.
        /// The list is passed through Cloner.Clone rather than being assigned by reference.
        /// </summary>
        public BossArcherBehaviourTemplate(BossArcherBehaviourTemplate other) : this()
        {
            seekPlayerStageTicks = other.seekPlayerStageTicks;
            stationaryShootStageTicks = other.stationaryShootStageTicks;
            shootIntervalTicks = other.shootIntervalTicks;
            spawnPreparationTicks = other.spawnPreparationTicks;
            spawnMinionUnits = Cloner.Clone(other.spawnMinionUnits);
            spawnMinionBehaviour = other.spawnMinionBehaviour;
        }
        override public snake.model.BehaviourTO CreateBehaviourTO()
        {
            // The transfer object gets a reference to this template, not a copy, so later changes
            // to the template show through it.
            return new snake.model.BossArcherBehaviourTO() { template = this };
        }

        public BossArcherBehaviourTemplate Clone()
        {
            return new BossArcherBehaviourTemplate(this);
        }
        override public object CloneMessage()
        {
            return new BossArcherBehaviourTemplate(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as BossArcherBehaviourTemplate);
        }
        public bool Equals(BossArcherBehaviourTemplate other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            if (object.ReferenceEquals(other, this))
                return true;

            if (seekPlayerStageTicks != other.seekPlayerStageTicks)
                return false;
            if (stationaryShootStageTicks != other.stationaryShootStageTicks)
                return false;
            if (shootIntervalTicks != other.shootIntervalTicks)
                return false;
            if (spawnPreparationTicks != other.spawnPreparationTicks)
                return false;
            if (!protobuf.Comparator.Equals(spawnMinionUnits, other.spawnMinionUnits))
                return false;
            if (!protobuf.Comparator.Equals(spawnMinionBehaviour, other.spawnMinionBehaviour))
                return false;
            return true;
        }

        /// <summary>
        /// Starts at 1 and XORs in each field that is not zero or empty. An int hashes to its own
        /// value, so seekPlayerStageTicks 5 with every other int zero gives 1 ^ 5 = 4, before the
        /// list and string terms.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 1;
            if (seekPlayerStageTicks != default)
                hash ^= seekPlayerStageTicks.GetHashCode();
            if (stationaryShootStageTicks != default)
                hash ^= stationaryShootStageTicks.GetHashCode();
            if (shootIntervalTicks != default)
                hash ^= shootIntervalTicks.GetHashCode();
            if (spawnPreparationTicks != default)
                hash ^= spawnPreparationTicks.GetHashCode();
            // The list is hashed by its contents, in order, so two templates that compare equal
            // through Comparator get the same hash even when their lists are separate objects.
            hash ^= protobuf.Comparator.GetHashCode(spawnMinionUnits);
            if (spawnMinionBehaviour != null && spawnMinionBehaviour.Length != 0)
                hash ^= spawnMinionBehaviour.GetHashCode();
            return hash;
        }
        /// <summary>
        /// Writes fields in ascending number and skips any int that is zero, which loses nothing
        /// because ReadFrom leaves a missing int at zero. A string is skipped only when null, so an
        /// empty string is still written.
        /// </summary>
        override public void WriteSubMessageTo(CodedOutputStream output)
        {
            if (seekPlayerStageTicks != default)
            {
                output.WriteTag(101, WireFormat.WireType.Varint);
                output.WriteInt32(seekPlayerStageTicks);
            }
            if (stationaryShootStageTicks != default)
            {
                output.WriteTag(102, WireFormat.WireType.Varint);
                output.WriteInt32(stationaryShootStageTicks);
            }
            if (shootIntervalTicks != default)
            {
                output.WriteTag(103, WireFormat.WireType.Varint);
                output.WriteInt32(shootIntervalTicks);
            }
            if (spawnPreparationTicks != default)
            {
                output.WriteTag(104, WireFormat.WireType.Varint);
                output.WriteInt32(spawnPreparationTicks);
            }
            protobuf.FieldCodec.WriteTo(output, spawnMinionUnitsMeta, spawnMinionUnits);
            if (spawnMinionBehaviour != default)
            {
                output.WriteTag(106, WireFormat.WireType.LengthDelimited);
                output.WriteString(spawnMinionBehaviour);
            }
        }
        /// <summary>
        /// Has to match WriteSubMessageTo term for term so the size agrees with the bytes written.
        /// For example, field 101 holding 30 costs 3 bytes: 2 for the tag, since 101 &lt;&lt; 3 =
        /// 808 needs two varint bytes, and 1 for the value. A negative int32 would take 10 bytes.
        /// </summary>
        override public int CalculateSubMessageSize()
        {
            var size = 0;
            if (seekPlayerStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeInt32Size(seekPlayerStageTicks);
            if (stationaryShootStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(102) + CodedOutputStream.ComputeInt32Size(stationaryShootStageTicks);
            if (shootIntervalTicks != default)
                size += CodedOutputStream.ComputeTagSize(103) + CodedOutputStream.ComputeInt32Size(shootIntervalTicks);
            if (spawnPreparationTicks != default)
                size += CodedOutputStream.ComputeTagSize(104) + CodedOutputStream.ComputeInt32Size(spawnPreparationTicks);
            size += protobuf.FieldCodec.CalculateSize(spawnMinionUnitsMeta, spawnMinionUnits);
            if (spawnMinionBehaviour != default)
                size += CodedOutputStream.ComputeTagSize(106) + CodedOutputStream.ComputeStringSize(spawnMinionBehaviour);
            return size;
        }
        /// <summary>
        /// A null argument changes nothing. Otherwise every int and string is overwritten with the
        /// other's value, zero or null included, and the other's minion units are appended after
        /// this template's own.
        /// </summary>
        public void MergeFrom(BossArcherBehaviourTemplate other)
        {
            if (other == null)
                return;
            seekPlayerStageTicks = other.seekPlayerStageTicks;
            stationaryShootStageTicks = other.stationaryShootStageTicks;
            shootIntervalTicks = other.shootIntervalTicks;
            spawnPreparationTicks = other.spawnPreparationTicks;
            spawnMinionUnits.AddRange(other.spawnMinionUnits);
            spawnMinionBehaviour = other.spawnMinionBehaviour;
        }

        /// <summary>
        /// Loops until ReadTag returns 0 at the end of input and skips unknown field numbers. When
        /// a scalar field occurs twice the last value wins. Each field 105 entry appends to the
        /// list without clearing it, so reading into a used instance keeps its old units.
        /// </summary>
        override public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 101: seekPlayerStageTicks = input.ReadInt32(); break;
                    case 102: stationaryShootStageTicks = input.ReadInt32(); break;
                    case 103: shootIntervalTicks = input.ReadInt32(); break;
                    case 104: spawnPreparationTicks = input.ReadInt32(); break;
                    case 105: protobuf.FieldCodec.ReadInto(input, spawnMinionUnitsMeta, v => { spawnMinionUnits.Add(v); }); break;
                    case 106: spawnMinionBehaviour = input.ReadString(); break;
                }
            }
        }
    }
}
