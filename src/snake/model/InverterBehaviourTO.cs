/*
 * Behaviour-tree node that flips its child's result: Success becomes Failure, Failure becomes
 * Success, and Running passes through. It keeps no state of its own beyond firstTime, the child
 * and the template. Those are what the protobuf members copy, compare, hash, write and read, with
 * the child carried through PolyMessageBuilder and BehaviourTOFieldReader.
 */
using protobuf;
using Google.Protobuf;
namespace snake.model
{
    public class InverterBehaviourTO : BehaviourTO, IMessage<InverterBehaviourTO> {
        public BehaviourTO behaviour;
        public snake.gameconfig.behaviours.InverterBehaviour template;

        public InverterBehaviourTO() {
        }
        /// <summary>
        /// The child and template go through Cloner.Clone; nulls stay null.
        /// </summary>
        public InverterBehaviourTO(InverterBehaviourTO other) : this() {
            firstTime = other.firstTime;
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
        
        /// <summary>
        /// Works in one step: whatever the child returns on this call is mapped at once.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            try
            {
                switch (behaviour.Behave(context, reactor))
                {
                    case BehaviourReturnCode.Failure:
                        return BehaviourReturnCode.Success;
                    case BehaviourReturnCode.Success:
                        return BehaviourReturnCode.Failure;
                    case BehaviourReturnCode.Running:
                        return BehaviourReturnCode.Running;
                }
            }
            catch (System.Exception)
            {
                // Unlike the Delay, Random and Timer nodes, an exception here yields Success, the
                // same result an inverted Failure gives.
                return BehaviourReturnCode.Success;
            }
            // Reached only when the child returns a code other than the three handled above; that
            // case also counts as Success.
            return BehaviourReturnCode.Success;
        }
        public InverterBehaviourTO Clone() {
            return new InverterBehaviourTO(this);
        }
        
        public override object CloneMessage() {
            return new InverterBehaviourTO(this);
        }
        
        public override bool Equals(object other) {
            return Equals(other as InverterBehaviourTO);
        }
        
        public bool Equals(InverterBehaviourTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (this.firstTime != other.firstTime) return false;
            if (!Comparator.Equals(behaviour, other.behaviour)) return false;
            if (!Comparator.Equals(template, other.template)) return false;
            return true;
        }
        
        /// <summary>
        /// XOR, starting from 1, of the fields that are set.
        /// </summary>
        public override int GetHashCode() {
            int output = 1;
            if (!firstTime != false) output ^= firstTime.GetHashCode();
            if (behaviour != null) output ^= behaviour.GetHashCode();
            if (template != null) output ^= template.GetHashCode();
            return output;
        }
        
        /// <summary>
        /// Tags start at 100 here. ReadFrom must use the same numbers, and CalculateSubMessageSize
        /// must count the same fields under the same null checks.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output) {
            if (behaviour != null) {
                output.WriteTag(100, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(new PolyMessageBuilder<BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
            }
            if (template != null) {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(template);
            }
        }
        
        public override int CalculateSubMessageSize() {
            int output = 0;
            if (behaviour != null) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(100) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(new PolyMessageBuilder<BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
            }
            if (template != null) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(101) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
            }
            return output;
        }
        
        /// <summary>
        /// firstTime is always overwritten. A null child or template in other leaves this node's
        /// own, and a present template is merged field by field instead of replaced.
        /// </summary>
        public void MergeFrom(InverterBehaviourTO other) {
            if (other == null) {
                return;
            }
            this.firstTime = other.firstTime;
            if (other.behaviour != null) {
                behaviour = Cloner.Clone(other.behaviour);
            }
            if (other.template != null) {
                if (template == null) {
                    template = new snake.gameconfig.behaviours.InverterBehaviour();
                }
                template.MergeFrom(other.template);
            }
        }
        
        /// <summary>
        /// Reads until tag 0, skipping unknown fields. The child is decoded through
        /// PolyMessageBuilder and replaces any current child, while the template is read into the
        /// existing one if there is one.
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
                        PolyMessageBuilder<BehaviourTO> b = new PolyMessageBuilder<BehaviourTO>(BehaviourTOFieldReader.instance);
                        input.ReadMessage(b);
                        behaviour = b.GetMessage();
                        break;
                    }
                    case 101: {
                        if (template == null) template = new snake.gameconfig.behaviours.InverterBehaviour();
                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
    }
}
