/*
 * Holds the setup of one battle (ids, start time, length in ticks, map and config, the players and
 * their teams) and converts it to and from protobuf wire format by hand. Scalar and string fields
 * are written with raw tags directly. The three repeated fields go through their static FieldMeta
 * descriptors and protobuf.FieldCodec. WriteTo, CalculateSize and ReadFrom must therefore agree on
 * every field number and wire type. The player helpers scan the players list one by one, and
 * GetPlayer, GetPlayerById, GetPlayerName, GetPlayerId and GetPlayerTeamId fall back to null, an
 * empty string or -1 when nothing matches. MergeFrom and ReadFrom add to the existing lists
 * instead of replacing them.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using protobuf;
using snake;
using System.Runtime.CompilerServices;

namespace snake.model
{
    public class BattleInitTO : IMessage<BattleInitTO>
	{
		public string battleId;
		public long startTime;
		public int durationInTicks;
        public snake.game.proto.ConfigInfo battleConfigInfo;
        public string mapLevelTemplateId;
		public string worldMapNodeId;
		public bool isFriendlyBattle;


		/// <summary>
		/// Describes repeated field 5 as varint ints. WriteTo, CalculateSize and ReadFrom all pass
		/// this same descriptor, so its field number and wire type take effect in all three at
		/// once.
		/// </summary>
		public static FieldMeta<int> spawningBoxTickPointsMeta = new FieldMeta<int>(false, 5, pb::WireFormat.WireType.Varint, new Int32MessageCodec());
		public List<int> spawningBoxTickPoints = new List<int>();

		/// <summary>
		/// Repeated field 7, length-delimited. The codec's factory builds a fresh
		/// BattlePlayerInitTO for each player entry read from the stream.
		/// </summary>
		public static FieldMeta<BattlePlayerInitTO> playersMeta = new FieldMeta<BattlePlayerInitTO>(false, 7, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattlePlayerInitTO>(() => new BattlePlayerInitTO()));
		public List<BattlePlayerInitTO> players = new List<BattlePlayerInitTO>();

		/// <summary>
		/// Repeated field 9, varint ints, handled like spawningBoxTickPoints.
		/// </summary>
		public static FieldMeta<int> teamIdsMeta = new FieldMeta<int>(false, 9, pb::WireFormat.WireType.Varint, new Int32MessageCodec());
		public List<int> teamIds = new List<int>();


		public BattleInitTO()
		{
		}
		
		/// <summary>
		/// Copy constructor behind Clone and CloneMessage. Scalars and strings are assigned
		/// directly, and the lists and the config go through Cloner. battleConfigInfo stays null
		/// when the source's is null.
		/// </summary>
		public BattleInitTO(BattleInitTO other) : this()
		{
			battleId = other.battleId;
			startTime = other.startTime;
			durationInTicks = other.durationInTicks;
			spawningBoxTickPoints = Cloner.CloneImmutables(other.spawningBoxTickPoints);
			mapLevelTemplateId = other.mapLevelTemplateId;
			players = Cloner.Clone(other.players);
			if (other.battleConfigInfo != null) {
				battleConfigInfo = Cloner.Clone(other.battleConfigInfo);
			}
			teamIds = Cloner.CloneImmutables(other.teamIds);
			worldMapNodeId = other.worldMapNodeId;
			isFriendlyBattle = other.isFriendlyBattle;
		}
		#region Methods

		/// <summary>
		/// Returns the first player whose mappedPlayerId matches, or null. If two players share an
		/// id, the later one is never reached.
		/// </summary>
		public BattlePlayerInitTO GetPlayer(int mappedPlayerId)
		{
			foreach (var player in players) {
				if (player.mappedPlayerId == mappedPlayerId) {
					return player;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Falls back to string.Empty instead of null when no player has the id.
		/// </summary>
		public string GetPlayerName(int mappedPlayerId)
		{
			var initPlayer = GetPlayer(mappedPlayerId);
			if (initPlayer != null) {
				return initPlayer.playerName;
			}
			
			return string.Empty;
		}
		
		public string GetPlayerId(int mappedPlayerId)
		{
			var initPlayer = GetPlayer(mappedPlayerId);
			if (initPlayer != null) {
				return initPlayer.id;
			}
			
			return string.Empty;
		}
		
		/// <summary>
		/// Matches on the string id with ==, which compares string contents in C#. Returns null
		/// when no player has it.
		/// </summary>
		public BattlePlayerInitTO GetPlayerById(string playerId)
		{
			foreach (var player in players) {
				if (player.id == playerId) {
					return player;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Returns the index of the hero with this template in the player's initDeckHeros and hands
		/// the hero back through initHero. Example: with deck [A, B, C] and heroTemplate B, the
		/// result is 1 and initHero is B, while an unknown template gives -1. When no player
		/// matches, the result stays 0 and initHero stays null, so initHero, not the index, shows
		/// whether a hero was found.
		/// </summary>
		public int GetPlayerBattleHeroInit(int mappedPlayerId, string heroTemplate, out BattlePlayerInitHeroTO initHero)
        {
			var result = 0;

			initHero = null;
			var player = GetPlayer(mappedPlayerId);
			if (player != null) {
				// result doubles as the loop index, so break leaves it at the matching position.
				for (result = 0; result < player.initDeckHeros.Count; result++) {
					var initDeckHero = player.initDeckHeros[result];
					if (initDeckHero.heroTemplateId == heroTemplate) {
						initHero = initDeckHero;
						break;
					}
				}
				// Reached after a full loop with no match, when result equals the deck count. It
				// is replaced by -1.
				if (initHero == null) {
					result = -1;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Maps each teamId to the highest playerLevel among its players. Example: team 1 with
		/// levels 3, 5 and 4 yields {1: 5}. A team seen for the first time compares against 0, so a
		/// team whose players all have negative levels gets no entry.
		/// </summary>
		public Dictionary<int, int> GetHighestPlayerLevelByTeams()
		{
			var result = new Dictionary<int, int>();
			
			foreach (var player in players) {
				var highestPlayerLevel = 0;
				if (result.ContainsKey(player.teamId)) {
					highestPlayerLevel = result[player.teamId];
				}
				if (highestPlayerLevel <= player.playerLevel) {
					result[player.teamId] = player.playerLevel;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Returns -1 when no player has the id. Only the first match counts.
		/// </summary>
		public int GetPlayerTeamId(int mappedPlayerId)
		{
			foreach (var player in players) {
				if (player.mappedPlayerId == mappedPlayerId) {
					return player.teamId;
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Counts the players whose isBot is false. An empty list gives 0.
		/// </summary>
		public int GetNumOfRealPlayers()
		{
			var result = 0;
			foreach (var player in players) {
				if (!player.isBot) {
					++result;
				}
			}
			return result;
		}
		
		/// <summary>
		/// True as soon as any one player is a beginner. An empty list gives false.
		/// </summary>
		public bool IsBeginnerBattle()
		{
			foreach (var player in players) {
				if (player.isBeginner) {
					return true;
				}
			}
			
			return false;
		}

       #endregion

        public BattleInitTO Clone() {
          return new BattleInitTO(this);
        }

        /// <summary>
        /// Untyped counterpart of Clone. Both build a new instance through the copy constructor.
        /// </summary>
        public object CloneMessage() {
          return new BattleInitTO(this);
        }

        public override bool Equals(object other) {
          return Equals(other as BattleInitTO);
        }
        /// <summary>
        /// Checks the ten fields in turn and stops at the first difference. The lists and the
        /// nested config are compared through Comparator.Equals.
        /// </summary>
        public bool Equals(BattleInitTO other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (!Comparator.Equals(battleId, other.battleId)) return false;
          if (startTime != other.startTime) return false;
          if (durationInTicks != other.durationInTicks) return false;
          if(!Comparator.Equals(spawningBoxTickPoints, other.spawningBoxTickPoints)) return false;
          if (!Comparator.Equals(mapLevelTemplateId, other.mapLevelTemplateId)) return false;
          if(!Comparator.Equals(players, other.players)) return false;
          if (!Comparator.Equals(battleConfigInfo, other.battleConfigInfo)) return false;
          if(!Comparator.Equals(teamIds, other.teamIds)) return false;
          if (!Comparator.Equals(worldMapNodeId, other.worldMapNodeId)) return false;
          if (isFriendlyBattle != other.isFriendlyBattle) return false;
          return true;
        }

        /// <summary>
        /// Starts from 1 and XORs in each scalar or string only when it differs from its default.
        /// The lists are always mixed in.
        /// </summary>
        public override int GetHashCode() {
          int hash = 1;
          if (battleId != null && battleId.Length != 0) {
            hash ^= battleId.GetHashCode();
          }
          if (startTime != 0L) {
            hash ^= startTime.GetHashCode();
          }
          if (durationInTicks != 0) {
            hash ^= durationInTicks.GetHashCode();
          }
          hash ^= spawningBoxTickPoints.GetHashCode();
          if (mapLevelTemplateId != null && mapLevelTemplateId.Length != 0) {
            hash ^= mapLevelTemplateId.GetHashCode();
          }
          hash ^= players.GetHashCode();
          if (battleConfigInfo != null) {
            hash ^= battleConfigInfo.GetHashCode();
          }
          hash ^= teamIds.GetHashCode();
          if (worldMapNodeId != null && worldMapNodeId.Length != 0) {
            hash ^= worldMapNodeId.GetHashCode();
          }
          if (isFriendlyBattle != false) {
            hash ^= isFriendlyBattle.GetHashCode();
          }
          return hash;
        }

        /// <summary>
        /// Writes fields in ascending field-number order. Each raw tag is the field number times 8
        /// plus the wire type. So 10 is field 1, and 50, 66 and 82 are fields 6, 8 and 10, all
        /// length-delimited. 16, 24 and 88 are fields 2, 3 and 11 as varints. Strings are written
        /// whenever they are non-null, even when empty, while numbers and the bool are skipped at
        /// their default.
        /// </summary>
        public void WriteTo(CodedOutputStream output) {
          if (battleId != null) {
            output.WriteRawTag(10);
            output.WriteString(battleId);
          }
          if (startTime != 0L) {
            output.WriteRawTag(16);
            output.WriteInt64(startTime);
          }
          if (durationInTicks != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(durationInTicks);
          }
            // The repeated fields take their field number and codec from their FieldMeta, so they
            // need no raw tag here.
            protobuf.FieldCodec.WriteTo(output, spawningBoxTickPointsMeta, spawningBoxTickPoints);
          if (mapLevelTemplateId != null) {
            output.WriteRawTag(50);
            output.WriteString(mapLevelTemplateId);
          }
            protobuf.FieldCodec.WriteTo(output, playersMeta, players);
            if (battleConfigInfo != null) {
              output.WriteRawTag(66);
              output.WriteMessage(battleConfigInfo);
            }
            protobuf.FieldCodec.WriteTo(output, teamIdsMeta, teamIds);
          if (worldMapNodeId != null) {
            output.WriteRawTag(82);
            output.WriteString(worldMapNodeId);
          }
          if (isFriendlyBattle != false) {
            output.WriteRawTag(88);
            output.WriteBool(isFriendlyBattle);
          }
        }

        /// <summary>
        /// Must mirror WriteTo exactly. Each single-byte tag adds 1 to its field's payload size,
        /// and each field is counted under the same condition that decides whether WriteTo writes
        /// it.
        /// </summary>
        public int CalculateSize() {
          int size = 0;
          if (battleId != null) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(battleId);
          }
          if (startTime != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(startTime);
          }
          if (durationInTicks != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(durationInTicks);
          }
          size += protobuf.FieldCodec.CalculateSize(spawningBoxTickPointsMeta, spawningBoxTickPoints);
          if (mapLevelTemplateId != null) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(mapLevelTemplateId);
          }
          size += protobuf.FieldCodec.CalculateSize(playersMeta, players);
          if (battleConfigInfo != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleConfigInfo);
          }
          size += protobuf.FieldCodec.CalculateSize(teamIdsMeta, teamIds);
          if (worldMapNodeId != null) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(worldMapNodeId);
          }
          if (isFriendlyBattle != false) {
            size += 1 + pb::CodedOutputStream.ComputeBoolSize(isFriendlyBattle);
          }
          return size;
        }

        /// <summary>
        /// Scalars and strings are overwritten even when other holds defaults or null. The three
        /// lists are appended to, and the players added are the same objects held by other. The
        /// config is merged into the existing ConfigInfo, or into a new one when this has none.
        /// </summary>
        public void MergeFrom(BattleInitTO other) {
          if (other == null) {
            return;
          }
          battleId = other.battleId;
          startTime = other.startTime;
          durationInTicks = other.durationInTicks;
          spawningBoxTickPoints.AddRange(other.spawningBoxTickPoints);
          mapLevelTemplateId = other.mapLevelTemplateId;
          players.AddRange(other.players);
          if (other.battleConfigInfo != null) {
            if (battleConfigInfo == null) {
              battleConfigInfo = new snake.game.proto.ConfigInfo();
            }
            battleConfigInfo.MergeFrom(other.battleConfigInfo);
          }
          teamIds.AddRange(other.teamIds);
          worldMapNodeId = other.worldMapNodeId;
          isFriendlyBattle = other.isFriendlyBattle;
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of the input. Field numbers not listed, 4
        /// among them, are passed over with SkipLastField. Repeated entries are added to the
        /// current lists, so reading into a used instance keeps its old entries.
        /// </summary>
        public void ReadFrom(CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(pb::WireFormat.GetTagFieldNumber(tag)) {
            default: {
              input.SkipLastField();
              break;
            }
          case 1: {
            battleId = input.ReadString();
            break;
          }
          case 2: {
            startTime = input.ReadInt64();
            break;
          }
          case 3: {
            durationInTicks = input.ReadInt32();
            break;
          }
          case 5: {
            protobuf.FieldCodec.ReadInto(input, spawningBoxTickPointsMeta, v => spawningBoxTickPoints.Add(v));
            break;
          }
          case 6: {
            mapLevelTemplateId = input.ReadString();
            break;
          }
          case 7: {
            protobuf.FieldCodec.ReadInto(input, playersMeta, v => players.Add(v));
            break;
          }
          // A config field that appears again is read into the ConfigInfo already present instead
          // of a new instance.
          case 8: {
            if (battleConfigInfo == null) {
              battleConfigInfo = new snake.game.proto.ConfigInfo();
            }
            input.ReadMessage(battleConfigInfo);
            break;
          }
          case 9: {
            protobuf.FieldCodec.ReadInto(input, teamIdsMeta, v => teamIds.Add(v));
            break;
          }
          case 10: {
            worldMapNodeId = input.ReadString();
            break;
          }
          case 11: {
            isFriendlyBattle = input.ReadBool();
            break;
          }
          }
          }
        }
    }
}
