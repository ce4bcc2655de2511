/*
 * Turns a player's steering input into a turning point on that player's snake. The snake is found
 * through the event key's mapped player id, not through a field of its own. The only own field is
 * the direction, an enum on protobuf field 10. Applying the event restarts a stopped snake before
 * handing the direction to the snake service. The other members copy, compare, hash, merge, read
 * and write the base fields 1, 2 and 4 plus the direction.
 */
using Google.Protobuf; 
using snake.gameconfig; using System.IO; 
using protobuf; 
using common; 
using System; 
using Google.Protobuf.Reflection;
namespace snake.model.events { 
    public class ChangeDirectionEvent: BattleEvent, global::Google.Protobuf.IMessage<ChangeDirectionEvent>, global::System.IEquatable<ChangeDirectionEvent> 
    { 
        // num: 10*
        public Direction direction; 
        public ChangeDirectionEvent() {} 
        public ChangeDirectionEvent(ChangeDirectionEvent other): this() { 
            tickNum = other.tickNum;
            if (other.eventKey != null) {
                eventKey = protobuf.Cloner.Clone(other.eventKey);
            } else {
                eventKey = null;
            }

            rejected = other.rejected;

            direction = other.direction; 
        } 
        /// <summary>
        /// tickNum plays no part here. The turn is added to the snake as it stands when the event
        /// is applied.
        /// </summary>
        public override void ApplyEvent(BattleProcessContext context) {
            // eventKey must be set, since mappedPlayerId is read without a null check. An unknown
            // player yields a null snake and no change.
            var playerSnake = context.progress.GetUniquePlayerSnakeByPlayerId(eventKey.mappedPlayerId);
            if (playerSnake == null)
                return;

            // isStopped is cleared before the turn is added, whatever direction is sent.
            if (playerSnake.isStopped) {
                playerSnake.isStopped = false;
            }

            context.repositoryFactory.snakeService.AddTurningPoint(playerSnake, direction);
        } 
        public ChangeDirectionEvent Clone() { 
            return new ChangeDirectionEvent(this);
        } 
        public override object CloneMessage() { 
            return new ChangeDirectionEvent(this);
        } 
        public override bool Equals(object other) { 
            return Equals(other as ChangeDirectionEvent);
        } 
        public bool Equals(ChangeDirectionEvent other) { 
            if(ReferenceEquals(other, null)) { 
                return false; 
            } 
            if(ReferenceEquals(other, this)) { 
                return true; 
            } 
            if (tickNum != other.tickNum) return false; 
            if (!Comparator.Equals(eventKey, other.eventKey)) return false; 
            if (rejected != other.rejected) return false; 
            // Enum values are compared by their underlying number.
            if (direction != other.direction) return false; 
            return true; 
        } 
        public override int GetHashCode() { 
            int hash = 1; 
            if (tickNum != 0) hash ^= tickNum.GetHashCode();
            if (eventKey != null) {
                hash ^= eventKey.GetHashCode();
            }

            if (rejected != false) hash ^= rejected.GetHashCode();

            // Direction 0 is treated as unset and leaves the hash alone.
            if (direction != 0) hash ^= direction.GetHashCode(); 
            return hash; 
        } 
        public override void WriteSubMessageTo(CodedOutputStream output) { 
            // WriteEnum writes the underlying int as a varint.
            if (direction != 0) { 
                output.WriteTag(10, WireFormat.WireType.Varint); 
                output.WriteEnum((int) direction); 
            } 
        } 
        public override int CalculateSubMessageSize() { 
            int sum = 0;
            // enum 
            if (direction != 0) { 
                sum +=  CodedOutputStream.ComputeTagSize(10) + CodedOutputStream.ComputeEnumSize((int) direction); 
            } 
            return sum; 
        } 
        /// <summary>
        /// direction is copied even when it is 0, so merging can overwrite a set direction with the
        /// default.
        /// </summary>
        public void MergeFrom(ChangeDirectionEvent other) { 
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

            direction = other.direction;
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
                    // The int is cast to Direction without a range check, so a number outside the
                    // enum is stored as it is.
                    direction = (Direction)input.ReadEnum(); 
                    break; 
                } 
            } 
            } 
        } 
    } 
}
