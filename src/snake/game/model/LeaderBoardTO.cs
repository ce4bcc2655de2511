/*
 * Carries leaderboard data as a protobuf message with four fields: an int start, a list of player
 * entries, a reset time and a second player list, numbered 1 to 4. ReadFrom and WriteTo walk the
 * fields by number. The two lists go through the shared FieldCodec helpers, which are driven by
 * the static FieldMeta descriptors. CalculateSize has to follow the same skip rules as WriteTo so
 * that the size it reports matches the bytes written.
 */
namespace snake.game.model
{
    #pragma warning disable 1591, 0612, 3021
    using pb = global::Google.Protobuf;
    using scg = global::System.Collections.Generic;

    /// <summary>
    ///List of players for the leaderboard
    /// </summary>
    public class LeaderBoardTO :
        pb::IMessage<LeaderBoardTO>,
        pb::IMessage,
        global::System.IEquatable<LeaderBoardTO>,
        pb::IDeepCloneable<LeaderBoardTO>
    {
        /// <summary>
        /// Field 1 is written as a varint and is left out of the output when it is zero, so a
        /// reader sees zero and absent the same way.
        /// </summary>
        public int start;

        /// <summary>
        /// Describes field 2 to the FieldCodec helpers. Its field number and length-delimited wire
        /// type must agree with case 2 in ReadFrom, and the lambda builds a fresh PlayerInfoTO for
        /// each decoded entry.
        /// </summary>
        public static protobuf.FieldMeta<global::snake.game.model.PlayerInfoTO> playersMeta = new protobuf.FieldMeta<global::snake.game.model.PlayerInfoTO>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<global::snake.game.model.PlayerInfoTO>(() => new global::snake.game.model.PlayerInfoTO()));
        public scg::List<global::snake.game.model.PlayerInfoTO> players = new scg::List<global::snake.game.model.PlayerInfoTO>();

        /// <summary>
        /// Field 3 is a 64-bit varint and, like start, is skipped on write when it is zero.
        /// </summary>
        public long nextResetTime;

        /// <summary>
        /// Describes field 4 in the same way that playersMeta describes field 2, and must stay in
        /// step with case 4 in ReadFrom.
        /// </summary>
        public static protobuf.FieldMeta<global::snake.game.model.PlayerInfoTO> lastTournamentTopPlayersMeta = new protobuf.FieldMeta<global::snake.game.model.PlayerInfoTO>(false, 4, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<global::snake.game.model.PlayerInfoTO>(() => new global::snake.game.model.PlayerInfoTO()));
        public scg::List<global::snake.game.model.PlayerInfoTO> lastTournamentTopPlayers = new scg::List<global::snake.game.model.PlayerInfoTO>();
        #region Constructors
        public LeaderBoardTO()
        {
        }

        /// <summary>
        /// The scalars are copied directly, while both lists are set from Cloner.Clone instead of
        /// being assigned from other by reference.
        /// </summary>
        public LeaderBoardTO(LeaderBoardTO other) : this()
        {
            start = other.start;
            players = global::protobuf.Cloner.Clone(other.players);
            nextResetTime = other.nextResetTime;
            lastTournamentTopPlayers = global::protobuf.Cloner.Clone(other.lastTournamentTopPlayers);
        }

        public LeaderBoardTO Clone()
        {
            return new LeaderBoardTO(this);
        }

        public object CloneMessage()
        {
            return new LeaderBoardTO(this);
        }

        #endregion

        #region Equality
        public override bool Equals(object other) {
            return Equals(other as LeaderBoardTO);
        }

        public bool Equals(LeaderBoardTO other) {
            if (object.ReferenceEquals(other, null)) {
                return false;
            }
            if (object.ReferenceEquals(other, this)) {
                return true;
            }
            if (start != other.start)
                return false;
            if (!global::protobuf.Comparator.Equals(players, other.players))
                return false;
            if (nextResetTime != other.nextResetTime)
                return false;
            if (!global::protobuf.Comparator.Equals(lastTournamentTopPlayers, other.lastTournamentTopPlayers))
                return false;
            return true;
        }

        /// <summary>
        /// Folds the fields into one value by XOR, starting from 1. Scalars equal to zero are left
        /// out, so start = 0 hashes as if the field were absent. Both lists are mixed in every
        /// time, through their own GetHashCode.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if (start != 0)
                hash ^= start.GetHashCode();
            hash ^= players.GetHashCode();
            if (nextResetTime != 0L)
                hash ^= nextResetTime.GetHashCode();
            hash ^= lastTournamentTopPlayers.GetHashCode();
            return hash;
        }

        #endregion

        #region Merging
        /// <summary>
        /// The scalars are overwritten unconditionally, so a zero in other replaces a nonzero value
        /// here. Both lists are appended, so merging the same source twice leaves every player
        /// entry in the list twice.
        /// </summary>
        public void MergeFrom(LeaderBoardTO other) {
            if (other == null) {
                return;
            }
            start = other.start;
            players.AddRange(other.players);
            nextResetTime = other.nextResetTime;
            lastTournamentTopPlayers.AddRange(other.lastTournamentTopPlayers);
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Loops until ReadTag returns 0, which ends the input, and switches on the field number
        /// alone. For example, tag 8 is field 1 and tag 24 is field 3. Unknown numbers are skipped,
        /// and a repeated scalar keeps its last value. List entries are appended, so reading into
        /// an instance that already holds players adds to them.
        /// </summary>
        public void ReadFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(pb::WireFormat.GetTagFieldNumber(tag)) {
              default:
                input.SkipLastField();
                break;
              case 1: {
                start = input.ReadInt32();
                break;
              }
              case 2: {
                  global::protobuf.FieldCodec.ReadInto(input, playersMeta, v => players.Add(v));
                break;
              }
              case 3: {
                nextResetTime = input.ReadInt64();
                break;
              }
              case 4: {
                  global::protobuf.FieldCodec.ReadInto(input, lastTournamentTopPlayersMeta, v => lastTournamentTopPlayers.Add(v));
                break;
              }
            }
          }
        }

        /// <summary>
        /// Emits the fields in number order, with both lists written by FieldCodec from their
        /// FieldMeta. Renumbering a list field therefore means changing its meta as well as the
        /// switch in ReadFrom.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
          if (start != 0) {
            output.WriteTag(1, pb::WireFormat.WireType.Varint);
            output.WriteInt32(start);
          }
          global::protobuf.FieldCodec.WriteTo(output, playersMeta, players);
          if (nextResetTime != 0L) {
            output.WriteTag(3, pb::WireFormat.WireType.Varint);
            output.WriteInt64(nextResetTime);
          }
          global::protobuf.FieldCodec.WriteTo(output, lastTournamentTopPlayersMeta, lastTournamentTopPlayers);
        }

        /// <summary>
        /// Mirrors the conditions in WriteTo term by term. For start = 5 the field adds one tag
        /// byte plus one varint byte, 2 bytes in all, and for start = 0 it adds nothing. Any change
        /// to the skip rules in WriteTo must be repeated here.
        /// </summary>
        public int CalculateSize() {
          int size = 0;
          if (start != 0) {
            size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeInt32Size(start);
          }
          size += global::protobuf.FieldCodec.CalculateSize(playersMeta, players);
          if (nextResetTime != 0L) {
            size += pb::CodedOutputStream.ComputeTagSize(3) + pb::CodedOutputStream.ComputeInt64Size(nextResetTime);
          }
          size += global::protobuf.FieldCodec.CalculateSize(lastTournamentTopPlayersMeta, lastTournamentTopPlayers);
          return size;
        }

        #endregion

    }

}
#pragma warning restore 1591, 0612
