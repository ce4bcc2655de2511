/*
 * Condition node that reports Success when the snake is close enough to the context's target
 * position, when no start or target position is set, or when the start and target are the same
 * object, and Failure otherwise. It carries no template; the rest clones, compares, merges and
 * reads the inherited firstTime flag.
 */
using common;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using snake.gameconfig.spells;

namespace snake.model
{
    public class IsTargetReachedTO : BehaviourTO, Google.Protobuf.IMessage<IsTargetReachedTO>, System.IEquatable<IsTargetReachedTO>, Google.Protobuf.IDeepCloneable<IsTargetReachedTO>
    {
        /// <summary>
        /// Compared against a squared distance, so the threshold in plain units is about 22.4, the
        /// square root of 500.
        /// </summary>
        private const long minSqDistanceToTarget = 500L;
        
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            // With no start or no target the check passes, so a missing goal never yields Failure
            // here.
            if (context.startedPosition == null || context.targetPosition == null)
            {
                return BehaviourReturnCode.Success;
            }

            LongPosition position = context.snake.snakePosition;
            // Squared magnitude avoids a square root; the threshold above is squared to match.
            long distanceToTargetSq = (context.targetPosition - position).MagnitudeSq();

            bool isReached = distanceToTargetSq <= minSqDistanceToTarget;
            
            // This is a reference comparison only. A start position that is a distinct but equal
            // object does not count, while the same object counts even if the snake is far from
            // it.
            bool isSamePoint = ReferenceEquals(context.startedPosition, context.targetPosition);
            
            return (isReached || isSamePoint) ? BehaviourReturnCode.Success : BehaviourReturnCode.Failure;
        }
        
        public IsTargetReachedTO()
        {
        }

        public IsTargetReachedTO(IsTargetReachedTO other) : this()
        {
            firstTime = other.firstTime;
        }

        public IsTargetReachedTO Clone()
        {
            return new IsTargetReachedTO(this);
        }

        public override object CloneMessage()
        {
            return new IsTargetReachedTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as IsTargetReachedTO);
        }

        public bool Equals(IsTargetReachedTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (firstTime != other.firstTime)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (firstTime == false) hash ^= firstTime.GetHashCode();
            return hash;
        }

        /// <summary>
        /// The class declares no fields of its own, so this writes nothing and the computed size is
        /// 0.
        /// </summary>
        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            return size;
        }

        public void MergeFrom(IsTargetReachedTO other)
        {
            if (other == null)
            {
                return;
            }

            firstTime = other.firstTime;
        }

        /// <summary>
        /// Reads until tag 0, storing field 1 as firstTime and skipping everything else.
        /// </summary>
        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                    case 1:
                    {
                        firstTime = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
