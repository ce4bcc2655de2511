/*
 * Pairs an NPC level id with a spawn count in a hand-written Protocol Buffers message that
 * supports copying, equality, hashing and wire encoding. Field 1 is the id string and field 2 is
 * the count. WriteTo, CalculateSize and ReadFrom must use those numbers consistently.
 */
using Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;

namespace snake.model
{
  //Google.Protobuf implementation
  public class NPCSpawnStats : Google.Protobuf.IMessage<NPCSpawnStats>, Google.Protobuf.IMessage, IEquatable<NPCSpawnStats>, Google.Protobuf.IDeepCloneable<NPCSpawnStats>
{
    public string npcLevelId;
    public int spawnCounter;

    public NPCSpawnStats() {
    }

    /// <summary>
    /// Both fields are either immutable or value types, so a plain member copy gives an independent
    /// clone.
    /// </summary>
    public NPCSpawnStats(NPCSpawnStats other) : this() {
      npcLevelId = other.npcLevelId;
      spawnCounter = other.spawnCounter;
    }

    public NPCSpawnStats Clone() {
      return new NPCSpawnStats(this);
    }

    public object CloneMessage() {
      return new NPCSpawnStats(this);
    }

    public override bool Equals(object other) {
      return Equals(other as NPCSpawnStats);
    }

    public bool Equals(NPCSpawnStats other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals<string>(npcLevelId, other.npcLevelId)) {
        return false;
      }
      if (spawnCounter != other.spawnCounter) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty ids add nothing to the hash, so a default instance hashes to 1.
      if (npcLevelId != null && npcLevelId.Length != 0) {
        hash ^= npcLevelId.GetHashCode();
      }
      if (spawnCounter != 0) {
        hash ^= spawnCounter.GetHashCode();
      }
      return hash;
    }

      public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (npcLevelId != null) {
        output.WriteRawTag(10);
        output.WriteString(npcLevelId);
      }
      if (spawnCounter != 0) {
        // Tag 16 is field 2 as a varint (2 << 3 | 0). Zero counts are omitted entirely.
        output.WriteRawTag(16);
        output.WriteInt32(spawnCounter);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (npcLevelId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(npcLevelId);
      }
      if (spawnCounter != 0) {
        // A negative spawnCounter is sign-extended, so its value takes 10 bytes; 5 takes 1 byte
        // and 200 takes 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(spawnCounter);
      }
      return size;
    }
    public void MergeFrom(NPCSpawnStats other) {
      if (other == null) {
        return;
      }
      npcLevelId = other.npcLevelId;
      spawnCounter = other.spawnCounter;
      
      
    }
      public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops at a zero tag. Other field numbers are skipped, so unfamiliar data does not halt the
      // read.
      while ((tag = input.ReadTag()) != 0) {
        if (pb::WireFormat.GetTagFieldNumber(tag) == 1) {
          npcLevelId = input.ReadString();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 2) {
          spawnCounter = input.ReadInt32();
          continue;
        }
        input.SkipLastField();
      }
    }
  
}
}
