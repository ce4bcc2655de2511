/*
 * Behaviour-tree node that holds off its child. Each call to Behave before the count reaches the
 * template's delayTimes only counts and reports Running; the call after that resets the count and
 * runs the child. The count lives in counter and is serialised with the child and template, so a
 * copied or decoded node resumes mid-delay. The rest is protobuf plumbing: a copy constructor,
 * field-wise equality and hashing, and paired size and write methods that ReadFrom reverses. The
 * child is carried through PolyMessageBuilder and BehaviourTOFieldReader in both directions.
 */
using protobuf;
using Google.Protobuf;
using UnityEngine;
namespace snake.model
{
    public class DelayBehaviourTO : BehaviourTO, IMessage<DelayBehaviourTO> {
        /// <summary>
        /// Calls spent waiting since the child last ran; a value of 0 is not written to the wire.
        /// </summary>
        public int counter;
        public BehaviourTO behaviour;
        public snake.gameconfig.behaviours.DelayBehaviour template;

        public DelayBehaviourTO() {
        }
        /// <summary>
        /// Child and template go through Cloner.Clone; a null in other stays null here.
        /// </summary>
        public DelayBehaviourTO(DelayBehaviourTO other) : this() {
            firstTime = other.firstTime;
            counter = other.counter;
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
                // With delayTimes 2, calls one and two raise counter to 1 and 2 and return
                // Running. Call three sees 2 < 2 as false, resets to 0 and runs the child, so the
                // child runs on every third call.
                if (counter < template.delayTimes)
                {
                    counter++;
                    return BehaviourReturnCode.Running;
                }
                // The reset comes before the child runs, so a throwing child still leaves the
                // delay to restart from zero.
                counter = 0;
                return behaviour.Behave(context, reactor);
            }
            catch (System.Exception)
            {
                // Any exception, including one from a null template or child, is reported as
                // Failure instead of being passed up.
                return BehaviourReturnCode.Failure;
            }
        }
        public DelayBehaviourTO Clone() {
            return new DelayBehaviourTO(this);
        }
        
        public override object CloneMessage() {
            return new DelayBehaviourTO(this);
        }
        
        public override bool Equals(object other) {
            return Equals(other as DelayBehaviourTO);
        }
        
        public bool Equals(DelayBehaviourTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (this.firstTime != other.firstTime) return false;
            if (counter != other.counter) return false;
            if (!Comparator.Equals(behaviour, other.behaviour)) return false;
            if (!Comparator.Equals(template, other.template)) return false;
            return true;
        }
        
        public override int GetHashCode() {
            int output = 1;
            if (!firstTime != false) output ^= firstTime.GetHashCode();
            if (counter != 0) output ^= counter.GetHashCode();
            if (behaviour != null) output ^= behaviour.GetHashCode();
            if (template != null) output ^= template.GetHashCode();
            return output;
        }
        
        /// <summary>
        /// Keep these tags and conditions in step with CalculateSubMessageSize, which must give the
        /// exact byte count of what this method writes.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output) {
            if (counter != 0) {
                output.WriteTag(100, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(counter);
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
            if (counter != 0) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(100) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(counter);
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
        /// Counter and firstTime are always overwritten. A null child or template in other leaves
        /// this node's own in place, while a present template is merged into this one field by
        /// field.
        /// </summary>
        public void MergeFrom(DelayBehaviourTO other) {
            if (other == null) {
                return;
            }
            this.firstTime = other.firstTime;
            counter = other.counter;
            if (other.behaviour != null) {
                behaviour = Cloner.Clone(other.behaviour);
            }
            if (other.template != null) {
                if (template == null) {
                    template = new snake.gameconfig.behaviours.DelayBehaviour();
                }
                template.MergeFrom(other.template);
            }
        }
        
        /// <summary>
        /// Reads until tag 0 and skips unknown fields. A field missing from the input keeps its
        /// current value, so a counter of 0, which is never written, does not reset a used node.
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
                        counter = input.ReadInt32();
                        break;
                    }
                    case 101: {
                        PolyMessageBuilder<BehaviourTO> b = new PolyMessageBuilder<BehaviourTO>(BehaviourTOFieldReader.instance);
                        input.ReadMessage(b);
                        behaviour = b.GetMessage();
                        break;
                    }
                    case 102: {
                        // An existing template is read into, so the input merges over its current
                        // values.
                        if (template == null) template = new snake.gameconfig.behaviours.DelayBehaviour();
                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
    }
}
