/*
 * Wraps one optional nested BattleReplayInfo as protobuf field 1 with the length-delimited wire
 * type. WriteTo, CalculateSize and ReadFrom must all use that same tag so that written bytes read
 * back into an equal message. Copying and equality go through the protobuf Cloner and Comparator
 * helpers. MergeFrom and ReadFrom merge into an existing nested message rather than replacing it.
 */
using proto = Google.Protobuf;
using System;

namespace snake.game.model
{
public class AllianceReplayNotificationTO : proto::IMessage<AllianceReplayNotificationTO>, proto::IMessage, IEquatable<AllianceReplayNotificationTO>, proto::IDeepCloneable<AllianceReplayNotificationTO>
{
  public  BattleReplayInfo replayInfo;

  public AllianceReplayNotificationTO()
  {
  }

  /// <summary>
  /// Deep-clones replayInfo, so the copy and the source never share the nested object.
  /// </summary>
  public AllianceReplayNotificationTO(AllianceReplayNotificationTO other) : this()
  {
    if (other.replayInfo != null)
    {
      replayInfo = protobuf.Cloner.Clone<BattleReplayInfo>(other.replayInfo);
    }
    else
    {
      replayInfo = null;
    }
  }

  public AllianceReplayNotificationTO Clone()
  {
    return new AllianceReplayNotificationTO(this);
  }

  public object CloneMessage()
  {
    return new AllianceReplayNotificationTO(this);
  }

  public override bool Equals(object other)
  {
    return Equals(other as AllianceReplayNotificationTO);
  }

  public bool Equals(AllianceReplayNotificationTO other)
  {
    if (ReferenceEquals(other, null))
    {
      return false;
    }
    if (ReferenceEquals(other, this))
    {
      return true;
    }
    if (!protobuf.Comparator.Equals(replayInfo, other.replayInfo)) { return false; }
    return true;
  }

  public override int GetHashCode()
  {
    // A message with no replayInfo hashes to 1.
    int hash = 1;
    if (replayInfo != null)
    {
      hash ^= replayInfo.GetHashCode();
    }
    return hash;
  }

  public void WriteTo(proto::CodedOutputStream output)
  {
    if (replayInfo != null)
    {
      output.WriteTag(1, proto::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(replayInfo);
    }
  }

  public int CalculateSize()
  {
    int size = 0;
    if (replayInfo != null)
    {
      // Tag 1 takes one byte, and ComputeMessageSize adds the length prefix written by
      // WriteMessage.
      size += proto::CodedOutputStream.ComputeTagSize(1) + proto::CodedOutputStream.ComputeMessageSize(replayInfo);
    }
    return size;
  }

  public void MergeFrom(AllianceReplayNotificationTO other)
  {
    if (other == null)
    {
      return;
    }
    if (other.replayInfo != null)
    {
      if (replayInfo == null)
      {
        replayInfo = new BattleReplayInfo();
      }
      replayInfo.MergeFrom(other.replayInfo);
    }
  }

  public void ReadFrom(proto::CodedInputStream input)
  {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0)
    {
      int field_names = proto::WireFormat.GetTagFieldNumber(tag);
      switch(field_names)
      {
        default:
          // Unknown fields are skipped and not kept, so a later WriteTo drops them.
          input.SkipLastField();
          break;
        case 1:
        {
          // If field 1 appears more than once, each occurrence merges into the same instance.
          if (replayInfo == null)
          {
            replayInfo = new BattleReplayInfo();
          }
          input.ReadMessage(replayInfo);
          break;
        }
      }
    }
  }

}
}
