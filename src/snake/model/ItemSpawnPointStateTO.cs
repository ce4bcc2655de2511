/*
 * Records whether a named item spawn point is used, as a hand-written Protocol Buffers message.
 * Field 1 holds the name and field 2 the flag. WriteTo, CalculateSize and ReadFrom all rely on
 * these numbers, and CalculateSize must match the length of WriteTo's output.
 */
using Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;

namespace snake.model
{
  //Google.Protobuf implementation
  public class ItemSpawnPointStateTO : Google.Protobuf.IMessage<ItemSpawnPointStateTO>, Google.Protobuf.IMessage, IEquatable<ItemSpawnPointStateTO>, Google.Protobuf.IDeepCloneable<ItemSpawnPointStateTO>
{
    public string spawnPointName;
    public bool isUsed;

    public ItemSpawnPointStateTO() {
    }

    public ItemSpawnPointStateTO(ItemSpawnPointStateTO other) : this() {
      spawnPointName = other.spawnPointName;
      isUsed = other.isUsed;
    }

    public ItemSpawnPointStateTO Clone() {
      return new ItemSpawnPointStateTO(this);
    }

    public object CloneMessage() {
      return new ItemSpawnPointStateTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ItemSpawnPointStateTO);
    }

    public bool Equals(ItemSpawnPointStateTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals<string>(spawnPointName, other.spawnPointName)) {
        return false;
      }
      if (isUsed != other.isUsed) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty names both leave the hash unchanged, so the two cases hash alike.
      if (spawnPointName != null && spawnPointName.Length != 0) {
        hash ^= spawnPointName.GetHashCode();
      }
      if (isUsed != false) {
        hash ^= isUsed.GetHashCode();
      }
      return hash;
    }

      public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // A non-null name is written even when empty, producing tag 10 (field 1, length-delimited)
      // followed by a zero length byte.
      if (spawnPointName != null) {
        output.WriteRawTag(10);
        output.WriteString(spawnPointName);
      }
      if (isUsed != false) {
        output.WriteRawTag(16);
        output.WriteBool(isUsed);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (spawnPointName != null) {
        // One tag byte plus the length-prefixed UTF-8 bytes; for example, "abc" costs 1 + (1 + 3)
        // = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(spawnPointName);
      }
      if (isUsed != false) {
        size += 1 + 1;
      }
      return size;
    }
    /// <summary>
    /// Replaces both fields with the other instance's values. The name string is assigned, not
    /// copied, since .NET strings are immutable.
    /// </summary>
    public void MergeFrom(ItemSpawnPointStateTO other) {
      if (other == null) {
        return;
      }
      spawnPointName = other.spawnPointName;
      isUsed = other.isUsed;
      
      
    }
      public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until a zero tag. Unknown field numbers are skipped, and a field that appears twice
      // keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
        if (pb::WireFormat.GetTagFieldNumber(tag) == 1) {
          spawnPointName = input.ReadString();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 2) {
          isUsed = input.ReadBool();
          continue;
        }
        input.SkipLastField();
      }
    }
  
}
}
