/*
 * Holds one boss behaviour's settings from game config and converts them to and from protobuf.
 * Three int tick counts use fields 101 to 103, the minion spawn list is repeated field 104 through
 * the static meta, and the minion behaviour string is field 105. The write, size and read methods
 * must keep these numbers in step. Both clone methods use the copy constructor, and
 * CreateBehaviourTO wraps this very instance.
 */
using protobuf;
using Google.Protobuf;

namespace snake.gameconfig.behaviours
{
    public class BossPandaBehaviourTemplate : BehaviourTemplate, IMessage<BossPandaBehaviourTemplate>
    {
        public int seekPlayerStageTicks;
        public int lightningStageTicks;
        public int spawnPreparationTicks;
        public global::System.Collections.Generic.List<NPCSpawnUnit> spawnMinionUnits = new global::System.Collections.Generic.List<NPCSpawnUnit>();
        /// <summary>
        /// Static and shared by all instances. It fixes the list at field 104 and makes a new
        /// NPCSpawnUnit for each element read, matching case 104 in ReadFrom.
        /// </summary>
        public static FieldMeta<NPCSpawnUnit> spawnMinionUnitsMeta = new FieldMeta<NPCSpawnUnit>(false, 104, WireFormat.WireType.LengthDelimited, new MessageClassCodec<NPCSpawnUnit>(() => { return new NPCSpawnUnit(); }));
        public global::System.String spawnMinionBehaviour = default;

        public BossPandaBehaviourTemplate() { }
        public BossPandaBehaviourTemplate(BossPandaBehaviourTemplate other) : this()
        {
            seekPlayerStageTicks = other.seekPlayerStageTicks;
            lightningStageTicks = other.lightningStageTicks;
            spawnPreparationTicks = other.spawnPreparationTicks;
            spawnMinionUnits = Cloner.Clone(other.spawnMinionUnits);
            spawnMinionBehaviour = other.spawnMinionBehaviour;
        }
        override public snake.model.BehaviourTO CreateBehaviourTO()
        {
            // The transfer object holds this template itself, not a copy, so later edits to the
            // template are seen through it.
            return new snake.model.BossPandaBehaviourTO() { template = this };
        }

        public BossPandaBehaviourTemplate Clone()
        {
            return new BossPandaBehaviourTemplate(this);
        }
        override public object CloneMessage()
        {
            return new BossPandaBehaviourTemplate(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as BossPandaBehaviourTemplate);
        }
        public bool Equals(BossPandaBehaviourTemplate other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            if (object.ReferenceEquals(other, this))
                return true;

            if (seekPlayerStageTicks != other.seekPlayerStageTicks)
                return false;
            if (lightningStageTicks != other.lightningStageTicks)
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
        /// XORs non-zero ints and a non-empty string into a start of 1. For example,
        /// lightningStageTicks 6 with the other ints zero gives 1 ^ 6 = 7 before the list and
        /// string terms.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 1;
            if (seekPlayerStageTicks != default)
                hash ^= seekPlayerStageTicks.GetHashCode();
            if (lightningStageTicks != default)
                hash ^= lightningStageTicks.GetHashCode();
            if (spawnPreparationTicks != default)
                hash ^= spawnPreparationTicks.GetHashCode();
            hash ^= spawnMinionUnits.GetHashCode();
            if (spawnMinionBehaviour != null && spawnMinionBehaviour.Length != 0)
                hash ^= spawnMinionBehaviour.GetHashCode();
            return hash;
        }
        /// <summary>
        /// Zero ints are left out and read back as zero. The string is left out only when null, so
        /// an empty string is still written.
        /// </summary>
        override public void WriteSubMessageTo(CodedOutputStream output)
        {
            if (seekPlayerStageTicks != default)
            {
                output.WriteTag(101, WireFormat.WireType.Varint);
                output.WriteInt32(seekPlayerStageTicks);
            }
            if (lightningStageTicks != default)
            {
                output.WriteTag(102, WireFormat.WireType.Varint);
                output.WriteInt32(lightningStageTicks);
            }
            if (spawnPreparationTicks != default)
            {
                output.WriteTag(103, WireFormat.WireType.Varint);
                output.WriteInt32(spawnPreparationTicks);
            }
            protobuf.FieldCodec.WriteTo(output, spawnMinionUnitsMeta, spawnMinionUnits);
            if (spawnMinionBehaviour != default)
            {
                output.WriteTag(105, WireFormat.WireType.LengthDelimited);
                output.WriteString(spawnMinionBehaviour);
            }
        }
        /// <summary>
        /// Must match WriteSubMessageTo term for term. For example, spawnPreparationTicks 200 costs
        /// 4 bytes: 2 tag bytes for field 103, plus 2 value bytes, since 200 is above 127 and needs
        /// two varint bytes.
        /// </summary>
        override public int CalculateSubMessageSize()
        {
            var size = 0;
            if (seekPlayerStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeInt32Size(seekPlayerStageTicks);
            if (lightningStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(102) + CodedOutputStream.ComputeInt32Size(lightningStageTicks);
            if (spawnPreparationTicks != default)
                size += CodedOutputStream.ComputeTagSize(103) + CodedOutputStream.ComputeInt32Size(spawnPreparationTicks);
            size += protobuf.FieldCodec.CalculateSize(spawnMinionUnitsMeta, spawnMinionUnits);
            if (spawnMinionBehaviour != default)
                size += CodedOutputStream.ComputeTagSize(105) + CodedOutputStream.ComputeStringSize(spawnMinionBehaviour);
            return size;
        }
        /// <summary>
        /// Null leaves this unchanged. Otherwise the other's ints and string overwrite these, zero
        /// and null included, and its minion units are appended to this list.
        /// </summary>
        public void MergeFrom(BossPandaBehaviourTemplate other)
        {
            if (other == null)
                return;
            seekPlayerStageTicks = other.seekPlayerStageTicks;
            lightningStageTicks = other.lightningStageTicks;
            spawnPreparationTicks = other.spawnPreparationTicks;
            spawnMinionUnits.AddRange(other.spawnMinionUnits);
            spawnMinionBehaviour = other.spawnMinionBehaviour;
        }

        /// <summary>
        /// Reads until ReadTag returns 0 and skips unknown numbers. A repeated scalar keeps its
        /// last value, and each field 104 entry adds to the existing list, which is not cleared
        /// first.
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
                    case 102: lightningStageTicks = input.ReadInt32(); break;
                    case 103: spawnPreparationTicks = input.ReadInt32(); break;
                    case 104: protobuf.FieldCodec.ReadInto(input, spawnMinionUnitsMeta, v => { spawnMinionUnits.Add(v); }); break;
                    case 105: spawnMinionBehaviour = input.ReadString(); break;
                }
            }
        }
    }
}
