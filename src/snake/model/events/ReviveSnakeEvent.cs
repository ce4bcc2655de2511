/*
 * Brings the sending player's snake back. It sets the snake's respawn tick to the current progress
 * tick and clears the death counts kept for that player. It has no fields of its own, because the
 * player comes from the event key, so its wire form holds only the base fields 1, 2 and 4.
 * Applying it also resets the battle-wide battleEndByPlayerTick to 0.
 */
using Google.Protobuf; 
using snake.gameconfig; using System.IO; 
using protobuf; 
using common; 
using System; 
using Google.Protobuf.Reflection; 
namespace snake.model.events { 
    public class ReviveSnakeEvent: BattleEvent, global::Google.Protobuf.IMessage<ReviveSnakeEvent>, global::System.IEquatable<ReviveSnakeEvent> 
    { 
        public ReviveSnakeEvent() {} 
        public ReviveSnakeEvent(ReviveSnakeEvent other): this() { 
            tickNum = other.tickNum;
            if (other.eventKey != null) {
                eventKey = protobuf.Cloner.Clone(other.eventKey);
            } else {
                eventKey = null;
            }

            rejected = other.rejected;

        } 
        /// <summary>
        /// eventKey must be non-null, since mappedPlayerId is read directly. An unknown player ends
        /// the method with no change.
        /// </summary>
        public override void ApplyEvent(BattleProcessContext context) {
            var playerSnake = context.progress.GetUniquePlayerSnakeByPlayerId(eventKey.mappedPlayerId);
            if (playerSnake == null)
                return;

            // Uses the live progress tick, not the event's tickNum.
            playerSnake.respawnTick = context.progress.tickNum;

            // Death counts are kept in two places, on the snake and in the player's progress
            // entry. Both are cleared.
            playerSnake.numberOfTimesDied = 0;
            // The check prevents indexing a missing entry. The snake's count is reset either way.
            if (context.progress.playerProgress.ContainsKey(eventKey.mappedPlayerId)) {
                var playerOngoing = context.progress.playerProgress[eventKey.mappedPlayerId];
                playerOngoing.numberOfTimesDied = 0;
            }
            // Set to 0 for the whole battle, whichever player sent the revive.
            context.progress.battleEndByPlayerTick = 0;
        } 
        public ReviveSnakeEvent Clone() { 
            return new ReviveSnakeEvent(this);
        } 
        public override object CloneMessage() { 
            return new ReviveSnakeEvent(this);
        } 
        public override bool Equals(object other) { 
            return Equals(other as ReviveSnakeEvent);
        } 
        /// <summary>
        /// Equality rests on the base fields alone, so two revives with the same tick, key and flag
        /// are equal.
        /// </summary>
        public bool Equals(ReviveSnakeEvent other) { 
            if(ReferenceEquals(other, null)) { 
                return false; 
            } 
            if(ReferenceEquals(other, this)) { 
                return true; 
            } 
            if (tickNum != other.tickNum) return false; 
            if (!Comparator.Equals(eventKey, other.eventKey)) return false; 
            if (rejected != other.rejected) return false; 
            return true; 
        } 
        public override int GetHashCode() { 
            int hash = 1; 
            if (tickNum != 0) hash ^= tickNum.GetHashCode();
            if (eventKey != null) {
                hash ^= eventKey.GetHashCode();
            }

            if (rejected != false) hash ^= rejected.GetHashCode();

            return hash; 
        } 
        /// <summary>
        /// This class has nothing of its own to write. WriteTo still writes the base fields before
        /// calling this.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output) { 
        } 
        public override int CalculateSubMessageSize() { 
            int sum = 0;
            return sum; 
        } 
        public void MergeFrom(ReviveSnakeEvent other) { 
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

        } 
        /// <summary>
        /// Only the base fields 1, 2 and 4 are read. Any other field number is skipped.
        /// </summary>
        public override void ReadFrom(CodedInputStream input) { 
            uint tag; 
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
            } 
            } 
        } 
    } 
}
