/*
 * Runs a mirror spell that spawns an NPC snake copied from the caster's snake for the spell's
 * duration. On the update where remainingTicks equals the configured duration, it plays the spell
 * VFX at the caster hero, builds the mirror snake through npcService, removes the caster's minions
 * and adds the mirror to the battle. EndSpell kills every hero of that snake with hand-sent death
 * events and removes the snake. mirrorSnakeId links the two phases. mirrorMinionsHeroIds is
 * copied, compared, merged and serialized, but the spell logic here does not fill it.
 */
using pb = Google.Protobuf;
using System.Collections.Generic;
using common;
using System;
using snake.gameconfig;
using snake.gameconfig.spells;
using protobuf;

namespace snake.model.spells {
public class MirrorSpellTO : SpellTO, pb::IMessage<MirrorSpellTO> {

    /// <summary>
    /// Id of the spawned mirror snake, set in CreateMirrorSnake and read by EndSpell; 0 means none
    /// was created.
    /// </summary>
    public int mirrorSnakeId = 0;
    /// <summary>
    /// Wire metadata for the list: field number 102, varint type, with an Int32 codec that
    /// FieldCodec uses to write, size and read it.
    /// </summary>
    public static FieldMeta<int> mirrorMinionsHeroIdsMeta = new FieldMeta<int>(false, 102, pb::WireFormat.WireType.Varint, new Int32MessageCodec());
    public List<int> mirrorMinionsHeroIds = new List<int>();

    public MirrorSpellTO() { }

    public MirrorSpellTO(MirrorSpellTO other) : this() {
        remainingTicks = other.remainingTicks;
        templateId = other.templateId;
        mappedOwnerPlayerId = other.mappedOwnerPlayerId;
        spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
        spellCasterHeroId = other.spellCasterHeroId;
        spellCasterSnakeId = other.spellCasterSnakeId;
        spellTriggeredAtTick = other.spellTriggeredAtTick;
        spellLevel = other.spellLevel;
        mirrorSnakeId = other.mirrorSnakeId;
        // The list goes through Cloner.CloneImmutables instead of being assigned by reference.
        mirrorMinionsHeroIds = Cloner.CloneImmutables(other.mirrorMinionsHeroIds);
    }

    /// <summary>
    /// Returns early if the template or the per-level stats are missing, and logs error 10016 for
    /// missing stats. Only while remainingTicks equals the duration does it check that the caster
    /// snake has heroes and that the caster hero exists. It then sends the VFX and creates the
    /// mirror.
    /// </summary>
    protected override void UpdateSpell(BattleProcessContext context) {
        MirrorSpellTemplate template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as MirrorSpellTemplate;
        if (template == null) {
            return;
        }

        MirrorSpellStats spellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as MirrorSpellStats;
        if (spellStats == null) {
            FPLogger.Error(10016, "MirrorSpellStats template is missing. id: " + templateId + ", spellLevel:" + spellLevel);
            return;
        }

        if (remainingTicks == template.GetDuration(spellStats)) {
            SnakeTO caster = context.LookupSnakeById(spellCasterSnakeId);
            if (caster == null || caster.heroes.Count == 0) {
                return;
            }

            HeroTO castersHero = context.LookupHeroById(spellCasterHeroId);
            if (castersHero == null) {
                return;
            }

            //Saljem spell efekat
            context.actionEvents.Enqueue(new VFXPlayEvent(template.spellVFX, castersHero.position, null, template.spellVFXDurationMS, spellCasterHeroId, false));
            //Ubacujem snaku
            CreateMirrorSnake(context, caster, spellStats, template);
        }
    }

    private void CreateMirrorSnake(BattleProcessContext context, SnakeTO targetSnake, MirrorSpellStats stats, MirrorSpellTemplate spellTemplate) {
        // npcService builds the mirror from the caster's snake, the template's NPC behaviour id
        // and the level stats, and it can enqueue events itself.
        SnakeTO mirrorSnake = context.repositoryFactory.npcService.CreateMirrorSpellSnake(context, targetSnake, spellTemplate.npcBehaviourTemplateId, stats, context.actionEvents);

        mirrorSnakeId = mirrorSnake.snakeId;

        // The caster's minions are removed after the mirror is built from the caster's snake.
        context.repositoryFactory.npcService.RemoveAllMinions(context, targetSnake, context.actionEvents);

        // The mirror joins the battle's snake list only after its id is stored and the minions are
        // removed.
        context.progress.snakes.Add(mirrorSnake);
    }

    /// <summary>
    /// Does nothing if the mirror snake can no longer be found.
    /// </summary>
    protected override void EndSpell(BattleProcessContext context) {

        SnakeTO snakeToRemove = context.LookupSnakeById(mirrorSnakeId);
        if (snakeToRemove == null) {
            return;
        }


        //Logicno je i da ukoliko je trajanje isteklo, snake mora imati glavu
        if (snakeToRemove.heroes.Count > 0) {
            foreach (HeroTO hero in snakeToRemove.heroes) {
                //Ovo je zbog toga sto BattleLogicHandler ove hero ne detektuje, jer se oni obrisu na kraju svakog ticka, pa ih ne moze
                //detektovati DeathHeroDecisionMaker, i zato moramo rucno publishovati

                hero.hp = 0;
                // Sets the attacker to the invalid player id, so the death event names no player
                // as the killer.
                hero.lastAttackedFromMappedPlayerId = GameConfigConstants.InvalidMappedPlayerId;
                // The last argument marks the death as a mirror or summon death, using the hero's
                // own flags.
                context.actionEvents.Enqueue(new HeroDeathEvent(hero.heroId, hero.templateId, hero.belongsTOSnakeId, hero.mappedPlayerId, hero.lastAttackedFromMappedPlayerId, hero.isMirror || hero.isSummon));
            }
        }

        // The snake is removed only after every death event has been enqueued.
        context.progress.snakes.Remove(snakeToRemove);
    }

    /// <summary>
    /// Returns false, unlike the mind-control spell, so this spell is not flagged for removal when
    /// its owner dies.
    /// </summary>
    public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context) {
        return false;
    }

    public MirrorSpellTO Clone() {
        return new MirrorSpellTO(this);
    }

    public override object CloneMessage() {
        return new MirrorSpellTO(this);
    }

    public override bool Equals(object other) {
        return Equals(other as MirrorSpellTO);
    }

    public bool Equals(MirrorSpellTO other) {
        if (ReferenceEquals(other, null)) return false;
        if (ReferenceEquals(other, this)) return true;
        return remainingTicks == other.remainingTicks
            && Comparator.Equals<string>(templateId, other.templateId)
            && mappedOwnerPlayerId == other.mappedOwnerPlayerId
            && Comparator.Equals<string>(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)
            && spellCasterHeroId == other.spellCasterHeroId
            && spellCasterSnakeId == other.spellCasterSnakeId
            && spellTriggeredAtTick == other.spellTriggeredAtTick
            && spellLevel == other.spellLevel
            && mirrorSnakeId == other.mirrorSnakeId
            && Comparator.Equals<int>(mirrorMinionsHeroIds, other.mirrorMinionsHeroIds);
    }

    public override int GetHashCode() {
        int hash = 1;
        if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
        if (!string.IsNullOrEmpty(templateId)) hash ^= templateId.GetHashCode();
        if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
        if (!string.IsNullOrEmpty(spellCasterHeroTemplateId)) hash ^= spellCasterHeroTemplateId.GetHashCode();
        if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
        if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
        if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
        if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
        if (mirrorSnakeId != 0) hash ^= mirrorSnakeId.GetHashCode();
        hash ^= mirrorMinionsHeroIds.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Writes field 101 only when it is not 0. FieldCodec then writes the list under field 102,
    /// following mirrorMinionsHeroIdsMeta.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
        if (mirrorSnakeId != 0) {
            output.WriteTag(101, pb::WireFormat.WireType.Varint);
            output.WriteInt32(mirrorSnakeId);
        }
        FieldCodec.WriteTo(output, mirrorMinionsHeroIdsMeta, mirrorMinionsHeroIds);
    }

    /// <summary>
    /// Uses the same conditions and metadata as WriteSubMessageTo, so the size matches the bytes
    /// written.
    /// </summary>
    public override int CalculateSubMessageSize() {
        int size = 0;
        if (mirrorSnakeId != 0) {
            size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(mirrorSnakeId);
        }
        size += FieldCodec.CalculateSize(mirrorMinionsHeroIdsMeta, mirrorMinionsHeroIds);
        return size;
    }

    /// <summary>
    /// Overwrites the scalar fields but appends other's list to this one. For example, merging [4]
    /// into [1,2] gives [1,2,4].
    /// </summary>
    public void MergeFrom(MirrorSpellTO other) {
        if (other == null) return;
        remainingTicks = other.remainingTicks;
        templateId = other.templateId;
        mappedOwnerPlayerId = other.mappedOwnerPlayerId;
        spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
        spellCasterHeroId = other.spellCasterHeroId;
        spellCasterSnakeId = other.spellCasterSnakeId;
        spellTriggeredAtTick = other.spellTriggeredAtTick;
        spellLevel = other.spellLevel;
        mirrorSnakeId = other.mirrorSnakeId;
        mirrorMinionsHeroIds.AddRange(other.mirrorMinionsHeroIds);
    }

    /// <summary>
    /// Field 102 may occur more than once, and FieldCodec.ReadInto adds each value it reads to the
    /// list through the callback.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (pb::WireFormat.GetTagFieldNumber(tag)) {
                case 1: remainingTicks = input.ReadInt32(); break;
                case 2: templateId = input.ReadString(); break;
                case 3: mappedOwnerPlayerId = input.ReadInt32(); break;
                case 5: spellCasterHeroTemplateId = input.ReadString(); break;
                case 6: spellCasterHeroId = input.ReadInt32(); break;
                case 7: spellCasterSnakeId = input.ReadInt32(); break;
                case 8: spellTriggeredAtTick = input.ReadInt32(); break;
                case 9: spellLevel = input.ReadInt32(); break;
                case 101: mirrorSnakeId = input.ReadInt32(); break;
                case 102:
                    FieldCodec.ReadInto<int>(input, mirrorMinionsHeroIdsMeta, value => mirrorMinionsHeroIds.Add(value));
                    break;
                default: input.SkipLastField(); break;
            }
        }
    }
}}
