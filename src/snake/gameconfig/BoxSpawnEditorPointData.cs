/*
 * Holds a single int, playerId, as an editor point record that extends EditorPointData. It plugs
 * into the base class's protobuf encoding through overrides that write, size, read and clone only
 * this field. BoxSpawnEditorPointDataCreator supplies empty instances to code that builds messages
 * through protobuf.InstanceCreator.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages
  public class BoxSpawnEditorPointData : global::snake.gameconfig.EditorPointData, pb::IMessage<BoxSpawnEditorPointData>, pb::IDeepCloneable<BoxSpawnEditorPointData> {

    /// <summary>Field number for the "playerId" field.</summary>
    public const int PlayerIdFieldNumber = 101;
    public int playerId = 0;
    public BoxSpawnEditorPointData() {
    }
    public BoxSpawnEditorPointData(BoxSpawnEditorPointData other) : this() {
      playerId = other.playerId;
    }
    public BoxSpawnEditorPointData Clone() {
      return new BoxSpawnEditorPointData(this);
    }
    public override object CloneMessage() {
       return new BoxSpawnEditorPointData(this);
    }
    public override bool Equals(object other) {
      return Equals(other as BoxSpawnEditorPointData);
    }
    public bool Equals(BoxSpawnEditorPointData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
      if (playerId != other.playerId) 
      {
        return false;
      }
      return true;
    }
    public override int GetHashCode() {
      int result = 1;
      if (playerId != 0) result ^= playerId.GetHashCode();
      return result;
    }
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (playerId != 0) {
        // Field 101 with varint wire type 0 gives tag 101*8 = 808, which encodes as the two bytes
        // 168, 6; a zero playerId is not written at all.
        output.WriteRawTag(168, 6);
        output.WriteInt32(playerId);
      }
    }
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (playerId != 0) {
        // The 2 counts those two tag bytes, so this sum must stay in step with what
        // WriteSubMessageTo emits.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(playerId);
      }
      return size;
    }
    public void MergeFrom(BoxSpawnEditorPointData other) {
      if (other == null) {
        return;
      }
      // Copies playerId even when it is zero, so a merge overwrites the value rather than skipping
      // defaults.
      playerId = other.playerId;
    }
  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default: {
            // Any field number other than 101 is skipped, so reading stays aligned on the next tag
            // instead of misreading its bytes.
            input.SkipLastField();
            break;
          }
          case 101: {
            playerId = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021

namespace snake.gameconfig {
  public class BoxSpawnEditorPointDataCreator: protobuf.InstanceCreator
  {
    public BoxSpawnEditorPointDataCreator()
    {
    }

    /// <summary>
    /// Returns a new instance with playerId at 0, ready to be filled by ReadFrom.
    /// </summary>
    public object NewInstance()
    {
      return new snake.gameconfig.BoxSpawnEditorPointData();
    }
  }
}
 #endregion Designer generated code
