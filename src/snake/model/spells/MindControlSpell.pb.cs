/*
 * Runs a mind-control spell that takes one enemy hero for the spell's duration and then hands it
 * back. On the update where remainingTicks equals the template's duration, it looks in an area
 * around the caster's head hero for one enemy that passes IsValidHeroToSteal. It moves that hero
 * to its snake's inactive list and gives the caster a new hero built from the same template, with
 * the same hp and position. EndSpell reverses this: it clears the inactive entry, removes the copy
 * and, if the victim is alive and lacks that template, gives it a fresh hero. The fields
 * fromSnakeId, stolenHeroTemplateId and stolenHeroId carry the steal from one phase to the other
 * and are serialized as fields 101 to 103.
 */
using pb = Google.Protobuf;
using System.Collections.Generic;
using common;
using System;
using snake.gameconfig;
using System.Linq;
using snake.gameconfig.spells;
using protobuf;

namespace snake.model.spells {
public class MindControlSpellTO : SpellTO, pb::IMessage<MindControlSpellTO> {

    /// <summary>
    /// Snake the hero was taken from, set by StealHero and read by EndSpell; 0 means nothing was
    /// taken and the field is not written.
    /// </summary>
    public int fromSnakeId = 0;
    /// <summary>
    /// Template of the taken hero; EndSpell uses it to find the inactive entry and to check whether
    /// the victim already has that template.
    /// </summary>
    public string stolenHeroTemplateId = null;
    /// <summary>
    /// Id of the copy given to the caster; it is set only when a player hero init is found, so a
    /// stolen summon leaves it at 0.
    /// </summary>
    public int stolenHeroId = 0;

    public MindControlSpellTO() { }

    /// <summary>
    /// Copies the inherited spell fields and this spell's three fields one by one; only ints and
    /// strings are involved, so nothing is shared between the two objects.
    /// </summary>
    public MindControlSpellTO(MindControlSpellTO other) : this() {
        remainingTicks = other.remainingTicks;
        templateId = other.templateId;
        mappedOwnerPlayerId = other.mappedOwnerPlayerId;
        spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
        spellCasterHeroId = other.spellCasterHeroId;
        spellCasterSnakeId = other.spellCasterSnakeId;
        spellTriggeredAtTick = other.spellTriggeredAtTick;
        spellLevel = other.spellLevel;
        fromSnakeId = other.fromSnakeId;
        stolenHeroTemplateId = other.stolenHeroTemplateId;
        stolenHeroId = other.stolenHeroId;
    }

    /// <summary>
    /// Returns early if the template is missing or is not a mind-control template. A caster snake
    /// with no heroes cannot steal. The steal is tried only while remainingTicks equals the
    /// template's duration for this spell level (for example 300 and 300).
    /// </summary>
    protected override void UpdateSpell(BattleProcessContext context) {
        MindControlSpellTemplate template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as MindControlSpellTemplate;
        if (template == null) return;

        SnakeTO caster = context.LookupSnakeById(spellCasterSnakeId);
        //Ra mogu da ukradu samo ako je zmija caster zivja
        if (caster.heroes.Count == 0) {
            return;
        }

        SpellStats spellStats = context.GetBattleConfigHandler().config.GetSpellStats(templateId, spellLevel);
        if (template.GetDuration(spellStats) == remainingTicks) {
            TryToStealHero(context, template, caster);
        }        
    }

    private void TryToStealHero(BattleProcessContext context, MindControlSpellTemplate template, SnakeTO toSnake) {
        // heroes[0] is the head, and UpdateSpell has already made sure the list is not empty.
        HeroTO heroWhoCastsSpell = toSnake.heroes[0];
        
        // The search area is built from the head's position and the template's affectAreaWidth and
        // affectAreaHeight.
        BoundingBoxTO affecBounds = new BoundingBoxTO(heroWhoCastsSpell.position, template.affectAreaWidth, template.affectAreaHeight);
        FirstXHeroCollisionHandler handler = context.repositoryFactory.firstXEnemyHeroCollisionHandler;
        // The handler comes from the repository factory and is prepared here with a limit of 1 and
        // the steal filter, so at most the first valid hero is collected.
        handler.Prepare(1, IsValidHeroToSteal);

        // The caster snake goes into the context because IsValidHeroToSteal compares each
        // candidate against collidableContext.snake.
        CollidableContext cc = new CollidableContext(toSnake, context);
        context.heroesCollisionRepository.ProcessCollisions(affecBounds, handler, cc);

        if (handler.collidedHeroes.Count == 0) {
            //Ako nema nikog u delokrugu, ovde ce nece uraditi nista
            return;
        }

        HeroTO collidedHero = handler.collidedHeroes[0];
        // The victim snake is found from the hero's belongsTOSnakeId, not from the collision data.
        SnakeTO collidedSnake = context.LookupSnakeById(collidedHero.belongsTOSnakeId);

        StealHero(context, toSnake, collidedSnake, collidedHero);
    }

    /// <summary>
    /// Collision filter. It rejects heroes of the caster's own player, heroes at the head
    /// (distanceToSnakeHead 0) and heroes of players on the caster's team. For example, an enemy
    /// hero two places behind its head passes if its player is on another team.
    /// </summary>
    public static bool IsValidHeroToSteal(CollidableContext collidableContext, HeroTO hero) {
        if (hero.mappedPlayerId == collidableContext.snake.mappedPlayerId) {
            //heroovi koji nisu mojih zmija
            return false;
        }
        if (hero.distanceToSnakeHead == 0) {
            //Heroj koji je na glavi, ne mozemo mu ukrasti inactive heroje
            return false;
        }

        BattleOngoingTO battle = collidableContext.progress;
        if (collidableContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(battle.teams, hero.mappedPlayerId, collidableContext.snake.mappedPlayerId)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Records the source snake and template, then moves the original into the victim's inactive
    /// list rather than deleting it, so EndSpell can find and clear it. A copy is then built for
    /// the caster from the victim player's init data. A summon with no init entry is replaced by a
    /// minion of the same template and level.
    /// </summary>
    private void StealHero(BattleProcessContext context, SnakeTO toSnake, SnakeTO collidedSnake, HeroTO stolenHero) {
        stolenHeroTemplateId = stolenHero.templateId;
        fromSnakeId = collidedSnake.snakeId;

        // The hp is saved before the move so the copy starts wounded exactly like the original.
        int prevHp = stolenHero.hp;

        collidedSnake.heroes.Remove(stolenHero);
        collidedSnake.inactiveHeroes.Add(stolenHero);

        context.actionEvents.Enqueue(new HeroStealEvent(stolenHero.heroId, fromSnakeId));

        BattlePlayerInitHeroTO heroInit;
        // The init is looked up with the victim's player id; heroInit null means that player has
        // no init entry for this template.
        int difficulty = context.tickConstants.battleInitSettings.GetPlayerBattleHeroInit(collidedSnake.mappedPlayerId, stolenHeroTemplateId, out heroInit);
        if (heroInit != null) {
            // The new id is stored so that EndSpell can find this copy with LookupHeroById.
            stolenHeroId = context.progress.NextHeroId();
            HeroTO newHero = context.repositoryFactory.heroService.CreateHero(heroInit, stolenHeroId, toSnake.mappedPlayerId);
            context.repositoryFactory.snakeService.AddHeroToSnake(toSnake, newHero, context.tickConstants.mapTemplate, toSnake.heroes.Count, 0);
            // hp and position are set after AddHeroToSnake, so these values are the ones that
            // remain on the copy.
            newHero.hp = prevHp;            
            newHero.position = stolenHero.position;

            // The event receives its own clone of the position rather than the hero's position
            // object.
            LongPosition pos = stolenHero.position.Clone();
            context.actionEvents.Enqueue(new NewHeroAddedEvent(newHero, toSnake, 0, pos));

            // Effects that point to the original hero's id are moved to the copy.
            context.repositoryFactory.battleModelHelper.ReplaceHeroInEffects(context.progress, stolenHero.heroId, newHero.heroId);
        } else if (stolenHero.isSummon) {
            context.repositoryFactory.snakeService.AddMinionToSnake(context, toSnake, stolenHero.templateId, stolenHero.heroLevel);
        }

    }

    private bool IsHeroStealable(HeroTO heroToSteal, SnakeTO snakeToStealFrom) {
        //Propusticemo da mozemo ukrasti ranjenika iz snakea, ali poenta spella je da to ne ukrademo
        bool isHero = snakeToStealFrom.heroes.Count > 0 && heroToSteal.heroId == snakeToStealFrom.heroes[0].heroId;
        return !isHero;
    }

    /// <summary>
    /// The steps run in order. First, the first inactive entry with the stolen template is removed,
    /// and this happens even if the caster has died. Next, the copy is removed from the caster if
    /// it is still alive. Finally, a new hero is given back to the victim only if the victim has
    /// heroes and none of that template.
    /// </summary>
    protected override void EndSpell(BattleProcessContext context) {
        //prvo udjemo u snaku od koje cemo vratiti heroa
        SnakeTO snakeFrom = context.LookupSnakeById(fromSnakeId);

        if (snakeFrom != null) {
            //skinemo heroja sa natpisa ukradeni
            for (int i = 0; i < snakeFrom.inactiveHeroes.Count; i++) {
                // Only the first match is removed (break), so one steal clears one inactive entry.
                if (snakeFrom.inactiveHeroes[i].templateId == stolenHeroTemplateId) {
                    snakeFrom.inactiveHeroes.RemoveAt(i);
                    break;
                }
            }
        }

        //ukoliko je snaka koja je ukrala vec mrtva, nema potrebe da se cacka sa njom
        SnakeTO snakeWhichStole = context.LookupSnakeById(spellCasterSnakeId);
        if (snakeWhichStole.heroes.Count == 0) {
            return;
        }
        //nadjemo nasu ukradenog heroja
        HeroTO stolenHero = context.LookupHeroById(stolenHeroId);
        // A copy that is gone or has hp at or below 0 is neither removed nor returned.
        if (stolenHero == null || stolenHero.hp <= 0) {
            return;
        }

        int prevHp = stolenHero.hp;

        //uklonimo ga iz snake koja je ukrala
        snakeWhichStole.heroes.Remove(stolenHero);
        // The event carries the caster's snake id, the reverse of the one sent in StealHero.
        context.actionEvents.Enqueue(new HeroStealEvent(stolenHero.heroId, snakeWhichStole.snakeId));

        //ukoliko je FROM snaka mrtva, ne vracamo heroja
        if (snakeFrom == null || snakeFrom.heroes.Count == 0) {
            return;
        }

        //Ukoliko FROM snaka ima heroja istog templatea, ne treba da ga dodajemo.
        //Heroj koji je stolen moze biti u inactivnoj listi, zato on ostaje svejedno dodat u stoleenHero listi
        //i ukoliko FROM snaka ima istog heroja, vratice mu se na revive
        for (int i = 0; i < snakeFrom.heroes.Count; i++) {
            // If an active hero of the same template is found, the function returns without adding
            // a hero.
            if (snakeFrom.heroes[i].templateId == stolenHeroTemplateId) {
                return;
            }
        }

        BattlePlayerInitHeroTO heroInit;
        int difficulty = context.tickConstants.battleInitSettings.GetPlayerBattleHeroInit(snakeFrom.mappedPlayerId, stolenHeroTemplateId, out heroInit);

        // A negative difficulty is treated like a missing init, and the summon branch is used
        // instead.
        if (heroInit != null && difficulty >= 0) {
            HeroTO newHero = context.repositoryFactory.heroService.CreateHero(heroInit, context.progress.NextHeroId(), snakeFrom.mappedPlayerId);
            // The difficulty and the current tick are passed to AddHeroToSnake here, while
            // StealHero passes the caster's hero count and 0.
            context.repositoryFactory.snakeService.AddHeroToSnake(snakeFrom, newHero, context.tickConstants.mapTemplate, difficulty, context.progress.tickNum);
            newHero.hp = prevHp;
            newHero.position = stolenHero.position;

            LongPosition pos = stolenHero.position.Clone();
            context.actionEvents.Enqueue(new NewHeroAddedEvent(newHero, snakeFrom, 0, pos));

            context.repositoryFactory.battleModelHelper.ReplaceHeroInEffects(context.progress, stolenHero.heroId, newHero.heroId);
        } else if (stolenHero.isSummon) {
            HeroTO newHero = context.repositoryFactory.snakeService.AddMinionToSnake(context, snakeWhichStole, stolenHero.templateId, stolenHero.heroLevel);
            newHero.hp = prevHp;
            newHero.position = stolenHero.position;
        }
    }

    /// <summary>
    /// The spell is flagged for removal when its owner is killed.
    /// </summary>
    public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context) {
        return true;
    }

    public MindControlSpellTO Clone() {
        return new MindControlSpellTO(this);
    }

    public override object CloneMessage() {
        return new MindControlSpellTO(this);
    }

    public override bool Equals(object other) {
        return Equals(other as MindControlSpellTO);
    }

    /// <summary>
    /// Compares every inherited and own field, using Comparator for the strings.
    /// </summary>
    public bool Equals(MindControlSpellTO other) {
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
            && fromSnakeId == other.fromSnakeId
            && Comparator.Equals<string>(stolenHeroTemplateId, other.stolenHeroTemplateId)
            && stolenHeroId == other.stolenHeroId;
    }

    /// <summary>
    /// Fields that hold default values (0, null or empty) are left out of the XOR, starting from 1.
    /// </summary>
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
        if (fromSnakeId != 0) hash ^= fromSnakeId.GetHashCode();
        if (!string.IsNullOrEmpty(stolenHeroTemplateId)) hash ^= stolenHeroTemplateId.GetHashCode();
        if (stolenHeroId != 0) hash ^= stolenHeroId.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Writes only this subclass's fields, numbered from 101 so they cannot clash with the
    /// inherited numbers 1 to 9 that ReadFrom reads.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
        if (fromSnakeId != 0) {
            output.WriteTag(101, pb::WireFormat.WireType.Varint);
            output.WriteInt32(fromSnakeId);
        }
        // The string is tested against null only, so an empty string is still written.
        if (stolenHeroTemplateId != null) {
            output.WriteTag(102, pb::WireFormat.WireType.LengthDelimited);
            output.WriteString(stolenHeroTemplateId);
        }
        if (stolenHeroId != 0) {
            output.WriteTag(103, pb::WireFormat.WireType.Varint);
            output.WriteInt32(stolenHeroId);
        }
    }

    /// <summary>
    /// Uses the same conditions as WriteSubMessageTo, so the size matches the bytes written.
    /// </summary>
    public override int CalculateSubMessageSize() {
        int size = 0;
        if (fromSnakeId != 0) {
            size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(fromSnakeId);
        }
        if (stolenHeroTemplateId != null) {
            size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeStringSize(stolenHeroTemplateId);
        }
        if (stolenHeroId != 0) {
            size += pb::CodedOutputStream.ComputeTagSize(103) + pb::CodedOutputStream.ComputeInt32Size(stolenHeroId);
        }
        return size;
    }

    /// <summary>
    /// Overwrites every field, even with zero or null values from other, so the result equals a
    /// copy of other.
    /// </summary>
    public void MergeFrom(MindControlSpellTO other) {
        if (other == null) return;
        remainingTicks = other.remainingTicks;
        templateId = other.templateId;
        mappedOwnerPlayerId = other.mappedOwnerPlayerId;
        spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
        spellCasterHeroId = other.spellCasterHeroId;
        spellCasterSnakeId = other.spellCasterSnakeId;
        spellTriggeredAtTick = other.spellTriggeredAtTick;
        spellLevel = other.spellLevel;
        fromSnakeId = other.fromSnakeId;
        stolenHeroTemplateId = other.stolenHeroTemplateId;
        stolenHeroId = other.stolenHeroId;
    }

    /// <summary>
    /// Reads both inherited and own fields until tag 0. Unknown numbers, including 4, are skipped.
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
                case 101: fromSnakeId = input.ReadInt32(); break;
                case 102: stolenHeroTemplateId = input.ReadString(); break;
                case 103: stolenHeroId = input.ReadInt32(); break;
                default: input.SkipLastField(); break;
            }
        }
    }
}}
