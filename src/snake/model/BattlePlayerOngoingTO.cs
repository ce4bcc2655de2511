/*
 * Tracks a battle player's running state as a protobuf-style message: a mapped player id, a death
 * count, a team id, a simulated flag and a list of hero spawn points. The spawn points travel as
 * repeated field 5 through heroSpawnPointsMeta and the shared FieldCodec, while the scalars use
 * fields 1, 6, 7 and 9. WriteTo emits the fields in ascending number order, and CalculateSize
 * repeats its presence tests so the size matches.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model {

  public class BattlePlayerOngoingTO : pb::IMessage<BattlePlayerOngoingTO> {
    public int mappedPlayerId;
    public int numberOfTimesDied;
    public int teamId;
    public bool isSimulated;
    public scg::List<HeroSpawnPointTO> heroSpawnPoints = new scg::List<HeroSpawnPointTO>();

    /// <summary>
    /// Binds field 5 to a codec that builds each decoded spawn point as a new HeroSpawnPointTO.
    /// </summary>
    public static protobuf.FieldMeta<HeroSpawnPointTO> heroSpawnPointsMeta = new protobuf.FieldMeta<HeroSpawnPointTO>(false, 5, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<HeroSpawnPointTO>(() => { return new HeroSpawnPointTO(); }));
    public BattlePlayerOngoingTO() {}

    public BattlePlayerOngoingTO(BattlePlayerOngoingTO other) : this() {
      mappedPlayerId = other.mappedPlayerId;
      heroSpawnPoints = protobuf.Cloner.Clone<HeroSpawnPointTO>(other.heroSpawnPoints);
      numberOfTimesDied = other.numberOfTimesDied;
      teamId = other.teamId;
      isSimulated = other.isSimulated;
    }
    public BattlePlayerOngoingTO Clone() {
      return new BattlePlayerOngoingTO(this);
    }
    public object CloneMessage()
    {
      return new BattlePlayerOngoingTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BattlePlayerOngoingTO);
    }
    public bool Equals(BattlePlayerOngoingTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (mappedPlayerId != other.mappedPlayerId) return false;
      if (!protobuf.Comparator.Equals(heroSpawnPoints, other.heroSpawnPoints)) return false;
      if (numberOfTimesDied != other.numberOfTimesDied) return false;
      if (teamId != other.teamId) return false;
      if (isSimulated != other.isSimulated) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
      hash ^= heroSpawnPoints.GetHashCode();
      if (numberOfTimesDied != 0) hash ^= numberOfTimesDied.GetHashCode();
      if (teamId != 0) hash ^= teamId.GetHashCode();
      if (isSimulated != false) hash ^= isSimulated.GetHashCode();
      return hash;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // Zero ints and a false flag are left out and read back as their defaults.
      if (mappedPlayerId != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(mappedPlayerId);
      }
      protobuf.FieldCodec.WriteTo<HeroSpawnPointTO>(output, heroSpawnPointsMeta, heroSpawnPoints);
      if (numberOfTimesDied != 0) {
        output.WriteTag(6, pb::WireFormat.WireType.Varint);
        output.WriteInt32(numberOfTimesDied);
      }
      if (teamId != 0) {
        output.WriteTag(7, pb::WireFormat.WireType.Varint);
        output.WriteInt32(teamId);
      }
      if (isSimulated != false) {
        output.WriteTag(9, pb::WireFormat.WireType.Varint);
        output.WriteBool(isSimulated);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (mappedPlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(mappedPlayerId);
      }
      size += protobuf.FieldCodec.CalculateSize<HeroSpawnPointTO>(heroSpawnPointsMeta, heroSpawnPoints);
      if (numberOfTimesDied != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(numberOfTimesDied);
      }
      if (teamId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(teamId);
      }
      if (isSimulated != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(isSimulated);
      }
      return size;
    }
    public void MergeFrom(BattlePlayerOngoingTO other) {
      if (other == null) {
        return;
      }
      // Scalars are overwritten from other as they stand, zero and false included.
      mappedPlayerId = other.mappedPlayerId;
      // Appends other's spawn point objects by reference rather than replacing the list. After a
      // merge both messages hold the same instances, and merging twice adds the entries twice.
      heroSpawnPoints.AddRange(other.heroSpawnPoints);
      numberOfTimesDied = other.numberOfTimesDied;
      teamId = other.teamId;
      isSimulated = other.isSimulated;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0. Unknown numbers, including the unused 2 to 4 and 8, are
      // skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            mappedPlayerId = input.ReadInt32();
            break;
          }
          case 5: {
            // Each decoded spawn point is appended to the existing list, which is not cleared, so
            // reading into a used instance keeps its earlier entries.
            protobuf.FieldCodec.ReadInto<HeroSpawnPointTO>(input, heroSpawnPointsMeta, heroSpawnPoints.Add);
            break;
          }
          case 6: {
            numberOfTimesDied = input.ReadInt32();
            break;
          }
          case 7: {
            teamId = input.ReadInt32();
            break;
          }
          case 9: {
            isSimulated = input.ReadBool();
            break;
          }
        }
      }
    }
  }

}
namespace snake.model {

  #region Messages

  #endregion
}

#endregion Designer generated code
