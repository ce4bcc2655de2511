/*
 * Holds one boss behaviour's settings from game config and converts them to and from the protobuf
 * wire format. Ints and strings use field numbers 101 to 105, 107 and 110 to 114, and the minion
 * spawn list is repeated field 106 through the static meta. Each number appears in
 * WriteSubMessageTo, CalculateSubMessageSize and ReadFrom, which must change together. The copy
 * constructor serves both clone methods, and CreateBehaviourTO passes this instance itself to a
 * transfer object.
 */
using protobuf;
using Google.Protobuf;

namespace snake.gameconfig.behaviours
{
    public class BossNinjaCatBehaviourTemplate : BehaviourTemplate, IMessage<BossNinjaCatBehaviourTemplate>
    {
        public int noActionStageTicks;
        public int speedBoostStageTicks;
        public int mirrorStageTicks;
        public int shootStageTicks;
        public int spawnPreparationTicks;
        public global::System.Collections.Generic.List<NPCSpawnUnit> spawnMinionUnits = new global::System.Collections.Generic.List<NPCSpawnUnit>();
        /// <summary>
        /// Static, so every instance shares it. It puts the list at field 106, right after the int
        /// fields 101 to 105, and creates a new NPCSpawnUnit for each element read. Case 106 in
        /// ReadFrom and this number must stay equal.
        /// </summary>
        public static FieldMeta<NPCSpawnUnit> spawnMinionUnitsMeta = new FieldMeta<NPCSpawnUnit>(false, 106, WireFormat.WireType.LengthDelimited, new MessageClassCodec<NPCSpawnUnit>(() => { return new NPCSpawnUnit(); }));
        public global::System.String spawnMinionBehaviour = default;
        public int speedBoost;
        public int mirrorIntervalTicks;
        public global::System.String mirrorBehaviourTemplateId = default;
        public global::System.String mirrorBossLevelTemplateId = default;
        public int cooldownReduce;

        public BossNinjaCatBehaviourTemplate() { }
        /// <summary>
        /// Copies all twelve fields. The three strings are shared, which is harmless because .NET
        /// strings are immutable, while the list goes through Cloner.Clone rather than being
        /// assigned by reference. A new field has to be added here and also in Equals, GetHashCode,
        /// MergeFrom and the three wire methods.
        /// </summary>
        public BossNinjaCatBehaviourTemplate(BossNinjaCatBehaviourTemplate other) : this()
        {
            noActionStageTicks = other.noActionStageTicks;
            speedBoostStageTicks = other.speedBoostStageTicks;
            mirrorStageTicks = other.mirrorStageTicks;
            shootStageTicks = other.shootStageTicks;
            spawnPreparationTicks = other.spawnPreparationTicks;
            spawnMinionUnits = Cloner.Clone(other.spawnMinionUnits);
            spawnMinionBehaviour = other.spawnMinionBehaviour;
            speedBoost = other.speedBoost;
            mirrorIntervalTicks = other.mirrorIntervalTicks;
            mirrorBehaviourTemplateId = other.mirrorBehaviourTemplateId;
            mirrorBossLevelTemplateId = other.mirrorBossLevelTemplateId;
            cooldownReduce = other.cooldownReduce;
        }
        override public snake.model.BehaviourTO CreateBehaviourTO()
        {
            // The transfer object keeps a reference to this template rather than a copy, so edits
            // made to the template after this call are visible through it.
            return new snake.model.BossNinjaCatBehaviourTO() { template = this };
        }

        public BossNinjaCatBehaviourTemplate Clone()
        {
            return new BossNinjaCatBehaviourTemplate(this);
        }
        override public object CloneMessage()
        {
            return new BossNinjaCatBehaviourTemplate(this);
        }

        /// <summary>
        /// Anything that is not this type becomes null through as, and the typed overload returns
        /// false for null.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as BossNinjaCatBehaviourTemplate);
        }
        /// <summary>
        /// Checks fields in declaration order and returns false at the first mismatch. Ints use !=,
        /// while the list and the three strings go through Comparator.
        /// </summary>
        public bool Equals(BossNinjaCatBehaviourTemplate other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            if (object.ReferenceEquals(other, this))
                return true;

            if (noActionStageTicks != other.noActionStageTicks)
                return false;
            if (speedBoostStageTicks != other.speedBoostStageTicks)
                return false;
            if (mirrorStageTicks != other.mirrorStageTicks)
                return false;
            if (shootStageTicks != other.shootStageTicks)
                return false;
            if (spawnPreparationTicks != other.spawnPreparationTicks)
                return false;
            if (!protobuf.Comparator.Equals(spawnMinionUnits, other.spawnMinionUnits))
                return false;
            if (!protobuf.Comparator.Equals(spawnMinionBehaviour, other.spawnMinionBehaviour))
                return false;
            if (speedBoost != other.speedBoost)
                return false;
            if (mirrorIntervalTicks != other.mirrorIntervalTicks)
                return false;
            if (!protobuf.Comparator.Equals(mirrorBehaviourTemplateId, other.mirrorBehaviourTemplateId))
                return false;
            if (!protobuf.Comparator.Equals(mirrorBossLevelTemplateId, other.mirrorBossLevelTemplateId))
                return false;
            if (cooldownReduce != other.cooldownReduce)
                return false;
            return true;
        }

        /// <summary>
        /// XORs each non-zero int and non-empty string into a start of 1. Because XOR ignores
        /// order, speedBoost 3 with cooldownReduce 0 hashes the same as speedBoost 0 with
        /// cooldownReduce 3: both give 1 ^ 3 = 2 before the other terms.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 1;
            if (noActionStageTicks != default)
                hash ^= noActionStageTicks.GetHashCode();
            if (speedBoostStageTicks != default)
                hash ^= speedBoostStageTicks.GetHashCode();
            if (mirrorStageTicks != default)
                hash ^= mirrorStageTicks.GetHashCode();
            if (shootStageTicks != default)
                hash ^= shootStageTicks.GetHashCode();
            if (spawnPreparationTicks != default)
                hash ^= spawnPreparationTicks.GetHashCode();
            hash ^= spawnMinionUnits.GetHashCode();
            if (spawnMinionBehaviour != null && spawnMinionBehaviour.Length != 0)
                hash ^= spawnMinionBehaviour.GetHashCode();
            if (speedBoost != default)
                hash ^= speedBoost.GetHashCode();
            if (mirrorIntervalTicks != default)
                hash ^= mirrorIntervalTicks.GetHashCode();
            if (mirrorBehaviourTemplateId != null && mirrorBehaviourTemplateId.Length != 0)
                hash ^= mirrorBehaviourTemplateId.GetHashCode();
            if (mirrorBossLevelTemplateId != null && mirrorBossLevelTemplateId.Length != 0)
                hash ^= mirrorBossLevelTemplateId.GetHashCode();
            if (cooldownReduce != default)
                hash ^= cooldownReduce.GetHashCode();
            return hash;
        }
        /// <summary>
        /// Emits fields in ascending number and leaves out zero ints and null strings. An empty
        /// string is not null and is still written. Field 107 carries the behaviour string, so it
        /// is length-delimited, and the numbers then jump to 110.
        /// </summary>
        override public void WriteSubMessageTo(CodedOutputStream output)
        {
            if (noActionStageTicks != default)
            {
                output.WriteTag(101, WireFormat.WireType.Varint);
                output.WriteInt32(noActionStageTicks);
            }
            if (speedBoostStageTicks != default)
            {
                output.WriteTag(102, WireFormat.WireType.Varint);
                output.WriteInt32(speedBoostStageTicks);
            }
            if (mirrorStageTicks != default)
            {
                output.WriteTag(103, WireFormat.WireType.Varint);
                output.WriteInt32(mirrorStageTicks);
            }
            if (shootStageTicks != default)
            {
                output.WriteTag(104, WireFormat.WireType.Varint);
                output.WriteInt32(shootStageTicks);
            }
            if (spawnPreparationTicks != default)
            {
                output.WriteTag(105, WireFormat.WireType.Varint);
                output.WriteInt32(spawnPreparationTicks);
            }
            protobuf.FieldCodec.WriteTo(output, spawnMinionUnitsMeta, spawnMinionUnits);
            if (spawnMinionBehaviour != default)
            {
                output.WriteTag(107, WireFormat.WireType.LengthDelimited);
                output.WriteString(spawnMinionBehaviour);
            }
            if (speedBoost != default)
            {
                output.WriteTag(110, WireFormat.WireType.Varint);
                output.WriteInt32(speedBoost);
            }
            if (mirrorIntervalTicks != default)
            {
                output.WriteTag(111, WireFormat.WireType.Varint);
                output.WriteInt32(mirrorIntervalTicks);
            }
            if (mirrorBehaviourTemplateId != default)
            {
                output.WriteTag(112, WireFormat.WireType.LengthDelimited);
                output.WriteString(mirrorBehaviourTemplateId);
            }
            if (mirrorBossLevelTemplateId != default)
            {
                output.WriteTag(113, WireFormat.WireType.LengthDelimited);
                output.WriteString(mirrorBossLevelTemplateId);
            }
            if (cooldownReduce != default)
            {
                output.WriteTag(114, WireFormat.WireType.Varint);
                output.WriteInt32(cooldownReduce);
            }
        }
        /// <summary>
        /// Must follow WriteSubMessageTo field for field, or the size will not match the bytes
        /// written. For example, mirrorBehaviourTemplateId "abc" costs 6 bytes: 2 for the tag,
        /// since 112 &lt;&lt; 3 | 2 = 898 needs two varint bytes, then 1 length byte and 3 UTF-8
        /// bytes. Every field number here is above 15, so each tag takes 2 bytes.
        /// </summary>
        override public int CalculateSubMessageSize()
        {
            var size = 0;
            if (noActionStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeInt32Size(noActionStageTicks);
            if (speedBoostStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(102) + CodedOutputStream.ComputeInt32Size(speedBoostStageTicks);
            if (mirrorStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(103) + CodedOutputStream.ComputeInt32Size(mirrorStageTicks);
            if (shootStageTicks != default)
                size += CodedOutputStream.ComputeTagSize(104) + CodedOutputStream.ComputeInt32Size(shootStageTicks);
            if (spawnPreparationTicks != default)
                size += CodedOutputStream.ComputeTagSize(105) + CodedOutputStream.ComputeInt32Size(spawnPreparationTicks);
            size += protobuf.FieldCodec.CalculateSize(spawnMinionUnitsMeta, spawnMinionUnits);
            if (spawnMinionBehaviour != default)
                size += CodedOutputStream.ComputeTagSize(107) + CodedOutputStream.ComputeStringSize(spawnMinionBehaviour);
            if (speedBoost != default)
                size += CodedOutputStream.ComputeTagSize(110) + CodedOutputStream.ComputeInt32Size(speedBoost);
            if (mirrorIntervalTicks != default)
                size += CodedOutputStream.ComputeTagSize(111) + CodedOutputStream.ComputeInt32Size(mirrorIntervalTicks);
            if (mirrorBehaviourTemplateId != default)
                size += CodedOutputStream.ComputeTagSize(112) + CodedOutputStream.ComputeStringSize(mirrorBehaviourTemplateId);
            if (mirrorBossLevelTemplateId != default)
                size += CodedOutputStream.ComputeTagSize(113) + CodedOutputStream.ComputeStringSize(mirrorBossLevelTemplateId);
            if (cooldownReduce != default)
                size += CodedOutputStream.ComputeTagSize(114) + CodedOutputStream.ComputeInt32Size(cooldownReduce);
            return size;
        }
        /// <summary>
        /// Returns at once for null. Otherwise every int and string takes the other's value, even
        /// zero or null, so the other template fully replaces these settings. The other's minion
        /// units are added after this one's existing list.
        /// </summary>
        public void MergeFrom(BossNinjaCatBehaviourTemplate other)
        {
            if (other == null)
                return;
            noActionStageTicks = other.noActionStageTicks;
            speedBoostStageTicks = other.speedBoostStageTicks;
            mirrorStageTicks = other.mirrorStageTicks;
            shootStageTicks = other.shootStageTicks;
            spawnPreparationTicks = other.spawnPreparationTicks;
            spawnMinionUnits.AddRange(other.spawnMinionUnits);
            spawnMinionBehaviour = other.spawnMinionBehaviour;
            speedBoost = other.speedBoost;
            mirrorIntervalTicks = other.mirrorIntervalTicks;
            mirrorBehaviourTemplateId = other.mirrorBehaviourTemplateId;
            mirrorBossLevelTemplateId = other.mirrorBossLevelTemplateId;
            cooldownReduce = other.cooldownReduce;
        }

        /// <summary>
        /// Loops until ReadTag gives 0 at the end of input, and unknown numbers, 108 and 109
        /// included, go to SkipLastField. A repeated scalar keeps its last value. Each field 106
        /// entry appends to the list, which is not cleared first, so reading into a fresh instance
        /// avoids mixing in old units.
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
                    case 101: noActionStageTicks = input.ReadInt32(); break;
                    case 102: speedBoostStageTicks = input.ReadInt32(); break;
                    case 103: mirrorStageTicks = input.ReadInt32(); break;
                    case 104: shootStageTicks = input.ReadInt32(); break;
                    case 105: spawnPreparationTicks = input.ReadInt32(); break;
                    case 106: protobuf.FieldCodec.ReadInto(input, spawnMinionUnitsMeta, v => { spawnMinionUnits.Add(v); }); break;
                    case 107: spawnMinionBehaviour = input.ReadString(); break;
                    case 110: speedBoost = input.ReadInt32(); break;
                    case 111: mirrorIntervalTicks = input.ReadInt32(); break;
                    case 112: mirrorBehaviourTemplateId = input.ReadString(); break;
                    case 113: mirrorBossLevelTemplateId = input.ReadString(); break;
                    case 114: cooldownReduce = input.ReadInt32(); break;
                }
            }
        }
    }
}
