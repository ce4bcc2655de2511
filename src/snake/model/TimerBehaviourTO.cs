/*
 * Behaviour-tree node that runs its child once enough time has built up. Each call to Behave adds
 * what elapsedTimeFunction returns to timeElapsed and reports Running while the total is below the
 * template's timeToWait. Otherwise it resets the total and runs the child. The running total is
 * serialised as field 100 beside the child and template. The delegate takes no part in the copy,
 * equality, hash or wire form, so a copied or decoded node needs one assigned before Behave.
 */
using protobuf;
using Google.Protobuf;
using System;

namespace snake.model
{
    public class TimerBehaviourTO : BehaviourTO, IMessage<TimerBehaviourTO> {
        public delegate int TimerDelegate();
        /// <summary>
        /// Supplies the time added per call, in whatever unit timeToWait uses; while it is null,
        /// Behave throws inside its try and returns Failure.
        /// </summary>
        public TimerDelegate elapsedTimeFunction;
        
        public int timeElapsed;
        public BehaviourTO behaviour;
        public snake.gameconfig.behaviours.TimerBehaviour template;

        public TimerBehaviourTO() {
            
        }
        /// <summary>
        /// Child and template go through Cloner.Clone; elapsedTimeFunction is left null in the
        /// copy.
        /// </summary>
        public TimerBehaviourTO(TimerBehaviourTO other) : this() {
            firstTime = other.firstTime;
            timeElapsed = other.timeElapsed;
            if (other.behaviour != null) {
                behaviour = Cloner.Clone(other.behaviour);
            } else {
                behaviour = null;
            }
            if (other.template != null) {
                template = Cloner.Clone(other.template);
            } else {
                template = null;
            }
        }
        
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            try
            {
                // With a step of 16 and timeToWait 50, totals of 16, 32 and 48 return Running. A
                // total of 64 passes, resets to 0 and runs the child.
                timeElapsed += elapsedTimeFunction();
                if (timeElapsed < template.timeToWait)
                {
                    return BehaviourReturnCode.Running;
                }
                // The overshoot (14 in that example) is dropped, not carried into the next wait.
                timeElapsed = 0;
                return behaviour.Behave(context, reactor);
            }
            catch (System.Exception)
            {
                // Any exception, whether from the delegate, the template or the child, becomes
                // Failure.
                return BehaviourReturnCode.Failure;
            }
        }
        public TimerBehaviourTO Clone() {
            return new TimerBehaviourTO(this);
        }
        
        public override object CloneMessage() {
            return new TimerBehaviourTO(this);
        }
        
        public override bool Equals(object other) {
            return Equals(other as TimerBehaviourTO);
        }
        
        /// <summary>
        /// Compares firstTime, the running total, the child and the template; the delegate plays no
        /// part.
        /// </summary>
        public bool Equals(TimerBehaviourTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (this.firstTime != other.firstTime) return false;
            if (timeElapsed != other.timeElapsed) return false;
            if (!Comparator.Equals(behaviour, other.behaviour)) return false;
            if (!Comparator.Equals(template, other.template)) return false;
            return true;
        }
        
        public override int GetHashCode() {
            int output = 1;
            if (!firstTime != false) output ^= firstTime.GetHashCode();
            if (timeElapsed != 0) output ^= timeElapsed.GetHashCode();
            if (behaviour != null) output ^= behaviour.GetHashCode();
            if (template != null) output ^= template.GetHashCode();
            return output;
        }
        
        /// <summary>
        /// A total of 0 is not written, and CalculateSubMessageSize counts exactly the same fields
        /// under the same checks.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output) {
            if (timeElapsed != 0) {
                output.WriteTag(100, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(timeElapsed);
            }
            if (behaviour != null) {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(new PolyMessageBuilder<BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
            }
            if (template != null) {
                output.WriteTag(102, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(template);
            }
        }
        
        public override int CalculateSubMessageSize() {
            int output = 0;
            if (timeElapsed != 0) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(100) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(timeElapsed);
            }
            if (behaviour != null) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(101) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(new PolyMessageBuilder<BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
            }
            if (template != null) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(102) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
            }
            return output;
        }
        
        /// <summary>
        /// firstTime and timeElapsed are always overwritten. A null child or template in other
        /// keeps this node's own, and a present template is merged field by field.
        /// </summary>
        public void MergeFrom(TimerBehaviourTO other) {
            if (other == null) {
                return;
            }
            this.firstTime = other.firstTime;
            timeElapsed = other.timeElapsed;
            if (other.behaviour != null) {
                behaviour = Cloner.Clone(other.behaviour);
            }
            if (other.template != null) {
                if (template == null) {
                    template = new snake.gameconfig.behaviours.TimerBehaviour();
                }
                template.MergeFrom(other.template);
            }
        }
        
        /// <summary>
        /// Reads until tag 0, skipping unknown fields. Because a total of 0 is never written,
        /// reading into a used node keeps its old timeElapsed unless field 100 is present.
        /// </summary>
        public override void ReadFrom(CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        firstTime = input.ReadBool();
                        break;
                    case 100: {
                        timeElapsed = input.ReadInt32();
                        break;
                    }
                    case 101: {
                        PolyMessageBuilder<BehaviourTO> b = new PolyMessageBuilder<BehaviourTO>(BehaviourTOFieldReader.instance);
                        input.ReadMessage(b);
                        behaviour = b.GetMessage();
                        break;
                    }
                    case 102: {
                        if (template == null) template = new snake.gameconfig.behaviours.TimerBehaviour();
                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
    }
}
