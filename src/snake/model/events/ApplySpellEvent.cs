/*
 * Carries a player's spell cast for one hero. Field 10 names the spell template, 11 the hero, 12
 * the inventory slot and 13 an optional aim position, after the base fields 1, 2 and 4. ApplyEvent
 * checks the hero, that the cast spell is the hero's current spell, the template and the hero's
 * snake. If the hero's cooldown has expired, it casts and queues three follow-up action events
 * addressed by the sender's mapped player id. Cloning, equality, hashing, merging and the wire
 * read and write all cover the same seven fields, with aimPosition handled as a nested message.
 */
using Google.Protobuf;
using pbc = global::Google.Protobuf.Collections; 
using snake.gameconfig; using System.IO; 
using protobuf; 
using common; 
using System; 
using Google.Protobuf.Reflection; 
namespace snake.model.events { 
    public class ApplySpellEvent: BattleEvent, global::Google.Protobuf.IMessage<ApplySpellEvent>, global::System.IEquatable<ApplySpellEvent> 
    { 
        // num: 10*
        public string spellTemplateId; 
        // num: 11*
        public int heroId; 
        // num: 12*
        public int spellIndex; 
        // num: 13*
        public LongPosition aimPosition; 
        public ApplySpellEvent() {} 
        public ApplySpellEvent(ApplySpellEvent other): this() { 
            tickNum = other.tickNum;
            if (other.eventKey != null) {
                eventKey = protobuf.Cloner.Clone(other.eventKey);
            } else {
                eventKey = null;
            }

            rejected = other.rejected;

            spellTemplateId = other.spellTemplateId; 
            heroId = other.heroId; 
            spellIndex = other.spellIndex; 
            // aimPosition is cloned like eventKey, so the copy does not share a mutable position
            // with its source.
            if (other.aimPosition != null) { 
                aimPosition = protobuf.Cloner.Clone(other.aimPosition); 
            } else { 
                aimPosition = null; 
            } 
        } 
        /// <summary>
        /// Every failed check returns before any state changes. Only the template mismatch is
        /// logged.
        /// </summary>
        public override void ApplyEvent(BattleProcessContext context) { 
            var hero = context.LookupHeroById(heroId); 
            if(hero == null) 
                return; 
            // A cast counts only for the spell the hero holds now. A mismatch is logged on the
            // battle channel and dropped.
            if(hero.spellTemplateId != spellTemplateId) { 
                FPLogger.ErrorCh("battle", 1, "spell out of sync. casted spell: " + spellTemplateId + ", hero spell: " + hero.spellTemplateId); 
                return; 
            } 
            var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(spellTemplateId); 
            if(spellTemplate == null) 
                return; 
            // The hero's snake supplies the snake id for HideSpellCastAreaEvent and holds the
            // usage counter. Without it, nothing is cast.
            var mySnake = context.LookupSnakeById(hero.belongsTOSnakeId);
            if (mySnake == null)
                return;
            // Here the cooldown is per hero. With tickNum 200 and a 45-tick cooldown,
            // nextSpellAvailableTick becomes 245, and the next cast is accepted only once
            // progress.tickNum is at least 245.
            if(hero.nextSpellAvailableTick <= context.progress.tickNum) { 
                hero.nextSpellAvailableTick = tickNum + spellTemplate.GetActualCooldownTicks(tickNum, context.tickConstants.mapTemplate); 
                context.repositoryFactory.spellRepository.CastSpell(spellTemplate, hero, context, aimPosition); 
                // lastSpellUsedTick takes the live progress tick, not the event's tickNum.
                hero.lastSpellUsedTick = context.progress.tickNum;

                // eventKey must be non-null here, because its mappedPlayerId addresses all three
                // queued events and is read without a null check.
                context.actionEvents.Enqueue(new UpdateSpellInventoryButtonEvent(spellIndex, eventKey.mappedPlayerId));
                context.actionEvents.Enqueue(new HideSpellCastAreaEvent(eventKey.mappedPlayerId, heroId, mySnake.snakeId));
                context.actionEvents.Enqueue(new SpellEmotionEvent(hero.templateId, spellTemplateId, eventKey.mappedPlayerId));
                // Usage is counted on the snake even though the cooldown sits on the hero.
                mySnake.IncreaseSpellUsage(spellTemplate.id);
            } 
        } 
        public ApplySpellEvent Clone() { 
            return new ApplySpellEvent(this);
        } 
        public override object CloneMessage() { 
            return new ApplySpellEvent(this);
        } 
        public override bool Equals(object other) { 
            return Equals(other as ApplySpellEvent);
        } 
        public bool Equals(ApplySpellEvent other) { 
            if(ReferenceEquals(other, null)) { 
                return false; 
            } 
            if(ReferenceEquals(other, this)) { 
                return true; 
            } 
            if (tickNum != other.tickNum) return false; 
            if (!Comparator.Equals(eventKey, other.eventKey)) return false; 
            if (rejected != other.rejected) return false; 
            if (!Comparator.Equals(spellTemplateId, other.spellTemplateId)) return false; 
            if (heroId != other.heroId) return false; 
            if (spellIndex != other.spellIndex) return false; 
            // The nested position is compared through Comparator, like eventKey.
            if (!Comparator.Equals(aimPosition, other.aimPosition)) return false; 
            return true; 
        } 
        public override int GetHashCode() { 
            int hash = 1; 
            if (tickNum != 0) hash ^= tickNum.GetHashCode();
            if (eventKey != null) {
                hash ^= eventKey.GetHashCode();
            }

            if (rejected != false) hash ^= rejected.GetHashCode();

            // A null id and an empty id hash the same.
            if (spellTemplateId != null && spellTemplateId.Length != 0) hash ^= spellTemplateId.GetHashCode(); 
            if (heroId != 0) hash ^= heroId.GetHashCode(); 
            if (spellIndex != 0) hash ^= spellIndex.GetHashCode(); 
            if (aimPosition != null) hash ^= aimPosition.GetHashCode(); 
            return hash; 
        } 
        public override void WriteSubMessageTo(CodedOutputStream output) { 
            // Any non-null id is written, even an empty one. Only null is omitted.
            if (spellTemplateId != null) { 
                output.WriteTag(10, WireFormat.WireType.LengthDelimited); 
                output.WriteString(spellTemplateId); 
            } 
            if (heroId != 0) { 
                output.WriteTag(11, WireFormat.WireType.Varint); 
                output.WriteInt32(heroId); 
            } 
            if (spellIndex != 0) { 
                output.WriteTag(12, WireFormat.WireType.Varint); 
                output.WriteInt32(spellIndex); 
            } 
            // A null position writes nothing, so a reader that starts with a null field keeps it
            // null.
            if (aimPosition != null) { 
                output.WriteTag(13, WireFormat.WireType.LengthDelimited); 
                output.WriteMessage(aimPosition); 
            } 
        } 
        /// <summary>
        /// Must agree with WriteSubMessageTo, whose output is prefixed with this size in
        /// CalculateTotalPolySize.
        /// </summary>
        public override int CalculateSubMessageSize() { 
            int sum = 0;
            // string 
            if (spellTemplateId != null) { 
                sum +=  CodedOutputStream.ComputeTagSize(10) + CodedOutputStream.ComputeStringSize(spellTemplateId); 
            } 
            // int32 
            if (heroId != 0) { 
                sum +=  CodedOutputStream.ComputeTagSize(11) + CodedOutputStream.ComputeInt32Size(heroId); 
            } 
            // int32 
            if (spellIndex != 0) { 
                sum +=  CodedOutputStream.ComputeTagSize(12) + CodedOutputStream.ComputeInt32Size(spellIndex); 
            } 
            // message 
            if (aimPosition != null) { 
                sum +=  CodedOutputStream.ComputeTagSize(13) + CodedOutputStream.ComputeMessageSize(aimPosition); 
            } 
            return sum; 
        } 
        /// <summary>
        /// The tick, flag, ids and slot are overwritten even when the source holds defaults. Only
        /// the two nested messages are merged.
        /// </summary>
        public void MergeFrom(ApplySpellEvent other) { 
            if(other == null) { 
                return; 
            }

            tickNum = other.tickNum;
            if (other.eventKey != null) {
                if (eventKey == null) {
                    eventKey = new EventKey();
                }
                eventKey.MergeFrom(other.eventKey);
            }

            rejected = other.rejected;

            spellTemplateId = other.spellTemplateId;
            heroId = other.heroId;
            spellIndex = other.spellIndex;
            // A null source position keeps the current one. A non-null one is merged into the
            // existing LongPosition, or into a new one if there is none.
            if (other.aimPosition != null) { 
                if (aimPosition == null) { 
                    aimPosition = new LongPosition(); 
                }
                aimPosition.MergeFrom(other.aimPosition); 
            } 
        } 
        public override void ReadFrom(CodedInputStream input) { 
            uint tag; 
            // Loops until ReadTag returns 0 at the end of input. Unknown field numbers are
            // skipped.
            while ((tag = input.ReadTag()) != 0) {
            switch(WireFormat.GetTagFieldNumber(tag)) { 
                default:
                    input.SkipLastField(); 
                    break; 
                case 1: { 
                    tickNum = input.ReadInt32();
                    break;
                } 
                case 2: { 
                    if(eventKey == null) {
                        eventKey = new EventKey();
                    }
                    input.ReadMessage(eventKey);
                    break;
                } 
                case 4: { 
                    rejected = input.ReadBool();
                    break;
                } 
                case 10: { 
                    spellTemplateId = input.ReadString(); 
                    break; 
                } 
                case 11: { 
                    heroId = input.ReadInt32(); 
                    break; 
                } 
                case 12: { 
                    spellIndex = input.ReadInt32(); 
                    break; 
                } 
                case 13: { 
                   // An existing position is reused, so a repeated field 13 merges into it instead
                   // of replacing it.
                   if(aimPosition == null) { 
                       aimPosition = new LongPosition(); 
                   } 
                   input.ReadMessage(aimPosition); 
                   break; 
                } 
            } 
            } 
        } 
    } 
}
