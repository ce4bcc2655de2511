/*
 * Carries three int limits for chat and reads and writes them as a protobuf message. WriteTo emits
 * the non-zero fields in field-number order, CalculateSize predicts the same byte count, and
 * ReadFrom fills the fields back from a stream. The field numbers are 1, 2 and 4, with no field 3.
 * Equals, GetHashCode, the copy constructor and MergeFrom all work over the same three fields. A
 * new field therefore has to be added to each of them as well as to both stream methods.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages
  public class ChatConfig : pb::IMessage<ChatConfig>, pb::IDeepCloneable<ChatConfig> {
    
    /// <summary>Field number for the "maxNumberOfGlobalChatMessagesToShow" field.</summary>
    public const int MaxNumberOfGlobalChatMessagesToShowFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is never sent, so a zero value and an absent field read back the
    /// same.
    /// </summary>
    public int maxNumberOfGlobalChatMessagesToShow = 0;

    /// <summary>Field number for the "maxNumberOfBattleChatMessagesToShow" field.</summary>
    public const int MaxNumberOfBattleChatMessagesToShowFieldNumber = 2;
    public int maxNumberOfBattleChatMessagesToShow = 0;

    /// <summary>Field number for the "maxChatMessageSize" field.</summary>
    public const int MaxChatMessageSizeFieldNumber = 4;
    public int maxChatMessageSize = 0;
    public ChatConfig() {
    }
    public ChatConfig(ChatConfig other) : this() {
      maxNumberOfGlobalChatMessagesToShow = other.maxNumberOfGlobalChatMessagesToShow;
      maxNumberOfBattleChatMessagesToShow = other.maxNumberOfBattleChatMessagesToShow;
      maxChatMessageSize = other.maxChatMessageSize;
    }
    public ChatConfig Clone() {
      return new ChatConfig(this);
    }
    public object CloneMessage() {
      return new ChatConfig(this);
    }
    public override bool Equals(object other) {
      return Equals(other as ChatConfig);
    }
    public bool Equals(ChatConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
      if (maxNumberOfGlobalChatMessagesToShow != other.maxNumberOfGlobalChatMessagesToShow) return false;
      if (maxNumberOfBattleChatMessagesToShow != other.maxNumberOfBattleChatMessagesToShow) return false;
      if (maxChatMessageSize != other.maxChatMessageSize) return false;
      return true;
    }
    public override int GetHashCode() {
      int result = 1;
      // Starts from 1 and XORs in each non-zero field; int hashes are the value itself, so values
      // 3 and 5 give 1^3^5 = 7.
      if (maxNumberOfGlobalChatMessagesToShow != 0) result ^= maxNumberOfGlobalChatMessagesToShow.GetHashCode();
      if (maxNumberOfBattleChatMessagesToShow != 0) result ^= maxNumberOfBattleChatMessagesToShow.GetHashCode();
      if (maxChatMessageSize != 0) result ^= maxChatMessageSize.GetHashCode();
      return result;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      if (maxNumberOfGlobalChatMessagesToShow != 0) {
        // Each tag is the field number times 8 with varint wire type 0, so fields 1, 2 and 4 give
        // 8, 16 and 32, each a single byte.
        output.WriteRawTag(8);
        output.WriteInt32(maxNumberOfGlobalChatMessagesToShow);
      }
      if (maxNumberOfBattleChatMessagesToShow != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(maxNumberOfBattleChatMessagesToShow);
      }
      if (maxChatMessageSize != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(maxChatMessageSize);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (maxNumberOfGlobalChatMessagesToShow != 0) {
        // The 1 is that tag byte; ComputeInt32Size gives the varint length, for example 2 bytes
        // for 300, or 10 bytes for any negative value.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxNumberOfGlobalChatMessagesToShow);
      }
      if (maxNumberOfBattleChatMessagesToShow != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxNumberOfBattleChatMessagesToShow);
      }
      if (maxChatMessageSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxChatMessageSize);
      }
      return size;
    }
    public void MergeFrom(ChatConfig other) {
      if (other == null) {
        return;
      }
      // Copies all three fields, zeros included, so afterwards this equals other rather than
      // holding a merge of only the non-default values.
      maxNumberOfGlobalChatMessagesToShow = other.maxNumberOfGlobalChatMessagesToShow;
      maxNumberOfBattleChatMessagesToShow = other.maxNumberOfBattleChatMessagesToShow;
      maxChatMessageSize = other.maxChatMessageSize;
    }
  public void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default: {
            // Unknown field numbers, including 3, are skipped so later fields are still read in
            // place; ReadTag returning 0 at the end of input ends the loop.
            input.SkipLastField();
            break;
          }
          case 1: {
            maxNumberOfGlobalChatMessagesToShow = input.ReadInt32();
            break;
          }
          case 2: {
            maxNumberOfBattleChatMessagesToShow = input.ReadInt32();
            break;
          }
          case 4: {
            maxChatMessageSize = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
 #endregion Designer generated code
