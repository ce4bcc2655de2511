/*
 * Scheduled action type with an empty wire form: WriteSubMessageTo adds no bytes,
 * CalculateSubMessageSize reports 0, and ReadFrom drains every field up to the end of input.
 * Copying, merging and equality have no state to deal with.
 */
using System;

namespace snake.model.action
{
    /// <summary>
    /// Scheduled action with no fields of its own. Apply changes nothing and returns -1, so it
    /// never reschedules itself; a snake freeze is ended by FreezeActionTO.
    /// </summary>
    public class ScheduledUnfreezeSnakeActionTO : ScheduledActionTO, Google.Protobuf.IMessage<ScheduledUnfreezeSnakeActionTO>, Google.Protobuf.IMessage, System.IEquatable<ScheduledUnfreezeSnakeActionTO>, Google.Protobuf.IDeepCloneable<ScheduledUnfreezeSnakeActionTO>
    {
        public ScheduledUnfreezeSnakeActionTO()
        {
        }

        public ScheduledUnfreezeSnakeActionTO(ScheduledUnfreezeSnakeActionTO other) : this()
        {
        }

        /// <summary>
        /// The context argument is not read, so even a null context returns -1 without error.
        /// </summary>
        public override int Apply(BattleProcessContext context)
        {
            return -1;
        }

        public ScheduledUnfreezeSnakeActionTO Clone()
        {
            return new ScheduledUnfreezeSnakeActionTO(this);
        }

        public override object CloneMessage()
        {
            return new ScheduledUnfreezeSnakeActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ScheduledUnfreezeSnakeActionTO);
        }

        /// <summary>
        /// No reference check is needed. Equals(object) gives a non-null argument only for this
        /// type or a derived one, and any such argument counts as equal.
        /// </summary>
        public bool Equals(ScheduledUnfreezeSnakeActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            return size;
        }

        /// <summary>
        /// The body is empty, so a null other is accepted without a check.
        /// </summary>
        public void MergeFrom(ScheduledUnfreezeSnakeActionTO other)
        {
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop; every field before that
            // is skipped by SkipLastField.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}
