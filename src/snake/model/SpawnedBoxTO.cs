/*
 * Holds one spawned box as a protobuf message: an id, a position, the hero it spawns, a mapped
 * player id and a spawn-point index. WriteTo and CalculateSize go over the same fields in the same
 * order, so a length written ahead of this message matches the bytes that follow it. ReadFrom
 * decodes that stream back, and MergeFrom folds another instance into this one. Equals,
 * GetHashCode and the copy constructor hand the two nested messages to the shared protobuf helpers
 * and handle the three ints directly.
 */
using System;
using Google.Protobuf;

namespace snake.model {
  public class SpawnedBoxTO : IMessage<SpawnedBoxTO>, IEquatable<SpawnedBoxTO>, IDeepCloneable<SpawnedBoxTO> {
    public int id;
    public snake.gameconfig.LongPosition position;
    public BattlePlayerInitHeroTO spawnedHero;
    public int mappedPlayerId;
    public int indexOfSpawnPoint;

    public SpawnedBoxTO() {
    }

    /// <summary>
    /// The nested messages are copied through protobuf.Cloner and the ints by value; a null nested
    /// field stays null and is not cloned.
    /// </summary>
    public SpawnedBoxTO(SpawnedBoxTO other) {
      id = other.id;
      if (other.position != null) {
        position = protobuf.Cloner.Clone<snake.gameconfig.LongPosition>(other.position);
      } else {
        position = null;
      }
      if (other.spawnedHero != null) {
        spawnedHero = protobuf.Cloner.Clone<BattlePlayerInitHeroTO>(other.spawnedHero);
      } else {
        spawnedHero = null;
      }
      mappedPlayerId = other.mappedPlayerId;
      indexOfSpawnPoint = other.indexOfSpawnPoint;
    }

    public SpawnedBoxTO Clone() {
      return new SpawnedBoxTO(this);
    }

    public object CloneMessage() {
      return new SpawnedBoxTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SpawnedBoxTO);
    }
    public bool Equals(SpawnedBoxTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (id != other.id) return false;
      if (!protobuf.Comparator.Equals(position, other.position)) return false;
      if (!protobuf.Comparator.Equals(spawnedHero, other.spawnedHero)) return false;
      if (mappedPlayerId != other.mappedPlayerId) return false;
      if (indexOfSpawnPoint != other.indexOfSpawnPoint) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in only fields that are not at their default, so an instance with every
    /// field at zero or null hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != 0) {
        hash ^= id.GetHashCode();
      }
      if (position != null) {
        hash ^= position.GetHashCode();
      }
      if (spawnedHero != null) {
        hash ^= spawnedHero.GetHashCode();
      }
      if (mappedPlayerId != 0) {
        hash ^= mappedPlayerId.GetHashCode();
      }
      if (indexOfSpawnPoint != 0) {
        hash ^= indexOfSpawnPoint.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Each raw tag is the field number times 8 plus the wire type. Tag 8 is field 1 varint, 50 and
    /// 58 are fields 6 and 7 length-delimited, and 64 and 72 are fields 8 and 9 varint. Zero ints
    /// and null messages are not written.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(id);
      }
      if (position != null) {
        output.WriteRawTag(50);
        output.WriteMessage(position);
      }
      if (spawnedHero != null) {
        output.WriteRawTag(58);
        output.WriteMessage(spawnedHero);
      }
      if (mappedPlayerId != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(mappedPlayerId);
      }
      if (indexOfSpawnPoint != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(indexOfSpawnPoint);
      }
    }

    /// <summary>
    /// Mirrors WriteTo field by field, and each tag takes one byte because every field number is
    /// below 16. For example, id 300 is a two-byte varint, so it adds 1 + 2 = 3. A negative int
    /// takes ten varint bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (id != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(id);
      }
      if (position != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(position);
      }
      if (spawnedHero != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(spawnedHero);
      }
      if (mappedPlayerId != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(mappedPlayerId);
      }
      if (indexOfSpawnPoint != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(indexOfSpawnPoint);
      }
      return size;
    }

    /// <summary>
    /// The ints are overwritten from other even when other holds zero. The nested messages are
    /// merged into the existing ones, which are created first when this side is null.
    /// </summary>
    public void MergeFrom(SpawnedBoxTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      if (other.position != null) {
        if (position == null) {
          position = new snake.gameconfig.LongPosition();
        }
        position.MergeFrom(other.position);
      }
      if (other.spawnedHero != null) {
        if (spawnedHero == null) {
          spawnedHero = new BattlePlayerInitHeroTO();
        }
        spawnedHero.MergeFrom(other.spawnedHero);
      }
      mappedPlayerId = other.mappedPlayerId;
      indexOfSpawnPoint = other.indexOfSpawnPoint;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 and skips any field number not listed. A repeated
    /// position or hero is merged into the instance already present.
    /// </summary>
    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadInt32();
            break;
          }
          case 6: {
            if (position == null) {
              position = new snake.gameconfig.LongPosition();
            }
            input.ReadMessage(position);
            break;
          }
          case 7: {
            if (spawnedHero == null) {
              spawnedHero = new BattlePlayerInitHeroTO();
            }
            input.ReadMessage(spawnedHero);
            break;
          }
          case 8: {
            mappedPlayerId = input.ReadInt32();
            break;
          }
          case 9: {
            indexOfSpawnPoint = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
