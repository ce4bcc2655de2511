/*
 * Wraps one ChatMessageTO as field 1 of a protobuf message sent for a private message. Cloning,
 * merging and writing skip the nested message when it is null. Reading creates it on first use.
 * CalculateSize has to apply the same null test as WriteTo so that the reported size fits the
 * output.
 */
namespace snake.game.model
{
    #pragma warning disable 1591, 0612, 3021
    using pb = global::Google.Protobuf;

    /// <summary>
    ///Pushed notification of type message receveidfor private message
    /// </summary>
    public class MessageNotificationTO :
        pb::IMessage<MessageNotificationTO>,
        pb::IMessage,
        global::System.IEquatable<MessageNotificationTO>,
        pb::IDeepCloneable<MessageNotificationTO>
    {
        public ChatMessageTO message;
        #region Constructors
        public MessageNotificationTO()
        {
        }

        /// <summary>
        /// Leaves message null when the source has none, and otherwise sets it from Cloner.Clone
        /// rather than assigning other.message directly.
        /// </summary>
        public MessageNotificationTO(MessageNotificationTO other) : this()
        {
          if (other.message != null) {
            message = global::protobuf.Cloner.Clone(other.message);
          } else {
            message = null;
          }
        }

        public MessageNotificationTO Clone()
        {
            return new MessageNotificationTO(this);
        }

        public object CloneMessage()
        {
            return new MessageNotificationTO(this);
        }

        #endregion

        #region Equality
        public override bool Equals(object other) {
            return Equals(other as MessageNotificationTO);
        }

        public bool Equals(MessageNotificationTO other) {
            if (object.ReferenceEquals(other, null)) {
                return false;
            }
            if (object.ReferenceEquals(other, this)) {
                return true;
            }
            if (!global::protobuf.Comparator.Equals(message, other.message))
                return false;
            return true;
        }

        /// <summary>
        /// The hash stays at 1 when message is null and otherwise is 1 XOR the nested message's own
        /// hash.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if (message != null)
                hash ^= message.GetHashCode();
            return hash;
        }

        #endregion

        #region Merging
        /// <summary>
        /// With other.message null this does nothing. Otherwise an empty ChatMessageTO is created
        /// if needed and other.message is merged into it, so fields that other leaves unset are
        /// kept from the current message.
        /// </summary>
        public void MergeFrom(MessageNotificationTO other) {
            if (other == null) {
                return;
            }
            if (other.message != null) {
                if (message == null) {
                    message = new ChatMessageTO();
                }
                message.MergeFrom(other.message);
            }
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Reads until ReadTag returns 0, skipping any field other than 1. A field-1 entry reuses
        /// an existing message, so several such entries all land in one ChatMessageTO.
        /// </summary>
        public void ReadFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(pb::WireFormat.GetTagFieldNumber(tag)) {
              default:
                input.SkipLastField();
                break;
              case 1: {
                if (message == null) {
                  message = new global::snake.game.model.ChatMessageTO();
                }
                input.ReadMessage(message);
                break;
              }
            }
          }
        }

        public void WriteTo(pb::CodedOutputStream output) {
          if (message != null) {
            output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
            output.WriteMessage(message);
          }
        }

        /// <summary>
        /// Uses the same null check as WriteTo: zero for a missing message, otherwise the tag size
        /// plus the nested size that ComputeMessageSize gives.
        /// </summary>
        public int CalculateSize() {
          int size = 0;
          if (message != null) {
            size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeMessageSize(message);
          }
          return size;
        }

        #endregion

    }

}
#pragma warning restore 1591, 0612
