/*
 * Carries a spell cast for a whole snake through the battle event stream. The spell template id
 * and snake id travel on protobuf fields 10 and 11, after the shared base fields 1, 2 and 4.
 * ApplyEvent looks up the snake, its leader hero and the spell template from the context. It casts
 * only when the snake's own cooldown has expired, and records the usage on the snake. The
 * remaining members clone, compare, hash, merge, read and write those same fields.
 */
using Google.Protobuf;
using snake.gameconfig.spells; using pbc = global::Google.Protobuf.Collections; 
using snake.gameconfig; using System.IO; 
using protobuf; 
using common; 
using System; 
using Google.Protobuf.Reflection; 
namespace snake.model.events { 
    public class ApplySnakeSpellEvent: BattleEvent, global::Google.Protobuf.IMessage<ApplySnakeSpellEvent>, global::System.IEquatable<ApplySnakeSpellEvent> 
    { 
        // num: 10*
        public string spellTemplateId; 
        // num: 11*
        public int snakeId; 
        public ApplySnakeSpellEvent() {} 
        /// <summary>
        /// Copy constructor behind Clone and CloneMessage. eventKey goes through Cloner rather than
        /// being shared. The string reference is copied, which is harmless because strings are
        /// immutable.
        /// </summary>
        public ApplySnakeSpellEvent(ApplySnakeSpellEvent other): this() { 
            tickNum = other.tickNum;
            if (other.eventKey != null) {
                eventKey = protobuf.Cloner.Clone(other.eventKey);
            } else {
                eventKey = null;
            }

            rejected = other.rejected;

            spellTemplateId = other.spellTemplateId; 
            snakeId = other.snakeId; 
        } 
        public override void ApplyEvent(BattleProcessContext context) { 
            // If the snake, its leader hero or the template is missing, the event ends silently
            // with no state change.
            var snake = context.LookupSnakeById(snakeId); 
            if(snake == null) 
                return; 
            var hero = snake.GetSnakeLeader(); 
            if(hero == null) 
                return; 
            var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(spellTemplateId); 
            if(spellTemplate == null) 
                return; 
            // The cooldown is tested against the live progress tick, but the next tick is based on
            // the event's own tickNum. With tickNum 100 and a 30-tick cooldown,
            // nextSpellAvailableTick becomes 130, and a later cast passes only once
            // progress.tickNum reaches 130. The cooldown is kept on the snake, not on the hero.
            if(snake.nextSpellAvailableTick <= context.progress.tickNum) { 
                snake.nextSpellAvailableTick = tickNum + spellTemplate.GetActualCooldownTicks(tickNum, context.tickConstants.mapTemplate); 
                // The leader hero is the caster, and no aim position is passed.
                context.repositoryFactory.spellRepository.CastSpell(spellTemplate, hero, context, null); 
                snake.IncreaseSpellUsage(spellTemplate.id); 
            } 
        } 
        public ApplySnakeSpellEvent Clone() { 
            return new ApplySnakeSpellEvent(this);
        } 
        public override object CloneMessage() { 
            return new ApplySnakeSpellEvent(this);
        } 
        public override bool Equals(object other) { 
            return Equals(other as ApplySnakeSpellEvent);
        } 
        public bool Equals(ApplySnakeSpellEvent other) { 
            if(ReferenceEquals(other, null)) { 
                return false; 
            } 
            if(ReferenceEquals(other, this)) { 
                return true; 
            } 
            // Base fields are compared first, then this class's own fields. The first difference
            // returns false.
            if (tickNum != other.tickNum) return false; 
            if (!Comparator.Equals(eventKey, other.eventKey)) return false; 
            if (rejected != other.rejected) return false; 
            if (!Comparator.Equals(spellTemplateId, other.spellTemplateId)) return false; 
            if (snakeId != other.snakeId) return false; 
            return true; 
        } 
        public override int GetHashCode() { 
            // Fields holding their default are skipped, so they hash like unset ones. The others
            // are folded in with XOR, starting from 1.
            int hash = 1; 
            if (tickNum != 0) hash ^= tickNum.GetHashCode();
            if (eventKey != null) {
                hash ^= eventKey.GetHashCode();
            }

            if (rejected != false) hash ^= rejected.GetHashCode();

            // A null id and an empty id both leave the hash unchanged.
            if (spellTemplateId != null && spellTemplateId.Length != 0) hash ^= spellTemplateId.GetHashCode(); 
            if (snakeId != 0) hash ^= snakeId.GetHashCode(); 
            return hash; 
        } 
        public override void WriteSubMessageTo(CodedOutputStream output) { 
            // Any non-null id is written, even an empty one, as a tag followed by a zero length.
            // Only null is left off the wire.
            if (spellTemplateId != null) { 
                output.WriteTag(10, WireFormat.WireType.LengthDelimited); 
                output.WriteString(spellTemplateId); 
            } 
            if (snakeId != 0) { 
                output.WriteTag(11, WireFormat.WireType.Varint); 
                output.WriteInt32(snakeId); 
            } 
        } 
        public override int CalculateSubMessageSize() { 
            // Must agree field for field with WriteSubMessageTo, because this size becomes the
            // length prefix counted in CalculateTotalPolySize.
            int sum = 0;
            // string 
            if (spellTemplateId != null) { 
                sum +=  CodedOutputStream.ComputeTagSize(10) + CodedOutputStream.ComputeStringSize(spellTemplateId); 
            } 
            // int32 
            if (snakeId != 0) { 
                sum +=  CodedOutputStream.ComputeTagSize(11) + CodedOutputStream.ComputeInt32Size(snakeId); 
            } 
            return sum; 
        } 
        /// <summary>
        /// Unlike standard protobuf merging, the tick, flag, id and string are overwritten
        /// outright, even with defaults. eventKey is merged into the existing key when the source
        /// has one, and kept as it is when the source's key is null.
        /// </summary>
        public void MergeFrom(ApplySnakeSpellEvent other) { 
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
            snakeId = other.snakeId;
        } 
        public override void ReadFrom(CodedInputStream input) { 
            uint tag; 
            // Reads until ReadTag returns 0 at the end of input. Unknown field numbers are skipped
            // rather than failing.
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
                    // An existing key is reused, so ReadMessage merges the incoming data into it.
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
                    snakeId = input.ReadInt32(); 
                    break; 
                } 
            } 
            } 
        } 
    } 
}
