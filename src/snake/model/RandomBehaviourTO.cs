/*
 * Behaviour-tree node that runs its child only on a passing random draw and otherwise reports
 * Running. Behave takes the battle progress and the random number generator from the context. It
 * hands RandomBehave a delegate that runs the child, so RandomBehave can also be called directly
 * with any progress, generator and nested action. The remaining members are protobuf plumbing for
 * firstTime, the child and the template. Unlike the Delay and Timer nodes there is no counter, so
 * only fields 101 and 102 are written.
 */
using protobuf;
using Google.Protobuf;
using UnityEngine;
namespace snake.model
{
    public class RandomBehaviourTO : BehaviourTO, IMessage<RandomBehaviourTO> {
        /// <summary>
        /// Stands in for the child call, so RandomBehave needs no BehaviourContext or ReActor.
        /// </summary>
        public delegate BehaviourReturnCode NestedBehave();
        public BehaviourTO behaviour;
        public snake.gameconfig.behaviours.RandomBehaviour template;

        public RandomBehaviourTO() {
        }
        /// <summary>
        /// Child and template pass through Cloner.Clone; a null stays null.
        /// </summary>
        public RandomBehaviourTO(RandomBehaviourTO other) : this() {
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
        /// The lambda reads the behaviour field when it is invoked, not when it is built, so the
        /// child in place at draw time is the one that runs.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
            return RandomBehave(
                context.battleProcessContext.progress, 
                context.battleProcessContext.repositoryFactory.randomNumberGenerator,
                () => {return behaviour.Behave(context, reactor);}
            );
        }
        public BehaviourReturnCode RandomBehave(
            BattleOngoingTO progress,
            RandomNumberGenerator randomNumberGenerator,
            NestedBehave nestedBehave)
        {
            try
            {
                // A draw equal to probability still passes, so with probability 30 any draw from 0
                // through 30 runs the child.
                if(randomNumberGenerator.GetInRangeWithRecord(progress, 0,100) <= template.probability)  {
                    return nestedBehave();
                }
                // A failed draw reports Running, not Failure; the node keeps no state between
                // calls, so its next call draws afresh.
                return BehaviourReturnCode.Running;
            }
            catch (System.Exception)
            {
                // Exceptions from the draw, from a null template or from the child itself all end
                // up as Failure.
                return BehaviourReturnCode.Failure;
            }
        }
        public RandomBehaviourTO Clone() {
            return new RandomBehaviourTO(this);
        }
        
        public override object CloneMessage() {
            return new RandomBehaviourTO(this);
        }
        
        public override bool Equals(object other) {
            return Equals(other as RandomBehaviourTO);
        }
        
        public bool Equals(RandomBehaviourTO other) {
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
        
        public override int GetHashCode() {
            int output = 1;
            if (!firstTime != false) output ^= firstTime.GetHashCode();
            if (behaviour != null) output ^= behaviour.GetHashCode();
            if (template != null) output ^= template.GetHashCode();
            return output;
        }
        
        /// <summary>
        /// Numbering starts at 101 with no field 100. ReadFrom and CalculateSubMessageSize must use
        /// the same tags and null checks.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output) {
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
            if (behaviour != null) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(101) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(new PolyMessageBuilder<BehaviourTO>(behaviour, BehaviourTOFieldReader.instance));
            }
            if (template != null) {
                output += Google.Protobuf.CodedOutputStream.ComputeTagSize(102) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
            }
            return output;
        }
        
        /// <summary>
        /// firstTime is always overwritten. A null child or template in other keeps this node's
        /// own, and a present template is merged field by field into this one.
        /// </summary>
        public void MergeFrom(RandomBehaviourTO other) {
            if (other == null) {
                return;
            }
            this.firstTime = other.firstTime;
            if (other.behaviour != null) {
                behaviour = Cloner.Clone(other.behaviour);
            }
            if (other.template != null) {
                if (template == null) {
                    template = new snake.gameconfig.behaviours.RandomBehaviour();
                }
                template.MergeFrom(other.template);
            }
        }
        
        /// <summary>
        /// Reads until tag 0 and skips unknown fields, so a stray field 100 is ignored; fields
        /// absent from the input keep their current values.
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
                    case 101: {
                        PolyMessageBuilder<BehaviourTO> b = new PolyMessageBuilder<BehaviourTO>(BehaviourTOFieldReader.instance);
                        input.ReadMessage(b);
                        behaviour = b.GetMessage();
                        break;
                    }
                    case 102: {
                        if (template == null) template = new snake.gameconfig.behaviours.RandomBehaviour();
                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
    }
}
