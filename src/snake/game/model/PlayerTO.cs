/*
 * Holds a player's state as a set of optional sub-messages plus a string id, and encodes it to and
 * from the protobuf wire format by hand. WriteTo and CalculateSize walk the same fields under the
 * same null checks, because an enclosing writer uses the size as this object's length prefix.
 * ReadFrom reverses WriteTo by dispatching on field number. AsParticipantInBattle turns the stored
 * profile, the unlocked heroes and the current deck into a battle entry.
 */
using pb = global::Google.Protobuf;
using System.Collections.Generic;
using System;
using snake.game.model;
using snake.game.proto;

namespace snake.game.model {
	public class PlayerTO : pb::IMessage<PlayerTO>, pb::IMessage, IEquatable<PlayerTO>, pb::IDeepCloneable<PlayerTO> {
		public PlayerBasicTO coreInfo;
		public PlayerHeroesTO heroes;
		public PlayerBattleTO battle;
		public PlayerBattleProgressTO battleProgress;
		public PlayerAdditionalInfoTO additionalInfo;
		public AllianceTO playerAlliance;
		public PlayerQuestsProgressTO questsProgress;
		public PlayerLinkedAccountsTO linkedAccounts;
		/// <summary>
		/// This is wire field 4, although it is declared last. WriteTo skips a null id but still
		/// writes an empty one.
		/// </summary>
		public string playerId;

		public PlayerTO() {
		}

		/// <summary>
		/// Each non-null sub-message is passed through protobuf.Cloner.Clone, and a null one stays
		/// null. playerId shares the string reference, which is harmless because strings are
		/// immutable. other must not be null.
		/// </summary>
		public PlayerTO(PlayerTO other) : this() {
			coreInfo       = other.coreInfo != null ? protobuf.Cloner.Clone<PlayerBasicTO>(other.coreInfo) : null;
			heroes         = other.heroes != null ? protobuf.Cloner.Clone<PlayerHeroesTO>(other.heroes) : null;
			battle         = other.battle != null ? protobuf.Cloner.Clone<PlayerBattleTO>(other.battle) : null;
			battleProgress = other.battleProgress != null ? protobuf.Cloner.Clone<PlayerBattleProgressTO>(other.battleProgress) : null;
			additionalInfo = other.additionalInfo != null ? protobuf.Cloner.Clone<PlayerAdditionalInfoTO>(other.additionalInfo) : null;
			playerAlliance = other.playerAlliance != null ? protobuf.Cloner.Clone<AllianceTO>(other.playerAlliance) : null;
			questsProgress = other.questsProgress != null ? protobuf.Cloner.Clone<PlayerQuestsProgressTO>(other.questsProgress) : null;
			linkedAccounts = other.linkedAccounts != null ? protobuf.Cloner.Clone<PlayerLinkedAccountsTO>(other.linkedAccounts) : null;
			playerId = other.playerId;
		}

		public PlayerTO Clone() {
			return new PlayerTO(this);
		}

		public object CloneMessage() {
			return new PlayerTO(this);
		}

		public override bool Equals(object other) {
			return Equals(other as PlayerTO);
		}

		/// <summary>
		/// Null is never equal, and the same reference is equal without comparing fields. Otherwise
		/// all nine fields must match through protobuf.Comparator, stopping at the first mismatch.
		/// </summary>
		public bool Equals(PlayerTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			return protobuf.Comparator.Equals<PlayerBasicTO>(coreInfo, other.coreInfo)
				&& protobuf.Comparator.Equals<PlayerHeroesTO>(heroes, other.heroes)
				&& protobuf.Comparator.Equals<PlayerBattleTO>(battle, other.battle)
				&& protobuf.Comparator.Equals<PlayerBattleProgressTO>(battleProgress, other.battleProgress)
				&& protobuf.Comparator.Equals<PlayerAdditionalInfoTO>(additionalInfo, other.additionalInfo)
				&& protobuf.Comparator.Equals<AllianceTO>(playerAlliance, other.playerAlliance)
				&& protobuf.Comparator.Equals<PlayerQuestsProgressTO>(questsProgress, other.questsProgress)
				&& protobuf.Comparator.Equals<PlayerLinkedAccountsTO>(linkedAccounts, other.linkedAccounts)
				&& protobuf.Comparator.Equals<string>(playerId, other.playerId);
		}

		/// <summary>
		/// Starts from 1 and XORs in the hash of every set field. Null sub-messages and a null or
		/// empty playerId add nothing, so an object with nothing set hashes to 1.
		/// </summary>
		public override int GetHashCode() {
			int hash = 1;
			if (coreInfo != null) hash ^= coreInfo.GetHashCode();
			if (heroes != null) hash ^= heroes.GetHashCode();
			if (battle != null) hash ^= battle.GetHashCode();
			if (battleProgress != null) hash ^= battleProgress.GetHashCode();
			if (additionalInfo != null) hash ^= additionalInfo.GetHashCode();
			if (playerAlliance != null) hash ^= playerAlliance.GetHashCode();
			if (questsProgress != null) hash ^= questsProgress.GetHashCode();
			if (linkedAccounts != null) hash ^= linkedAccounts.GetHashCode();
			if (!string.IsNullOrEmpty(playerId)) hash ^= playerId.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Sub-messages go out as fields 1, 2, 3 and 5 to 9, and playerId (field 4) comes last.
		/// Protobuf readers accept fields in any order, and ReadFrom switches on the number.
		/// </summary>
		public void WriteTo(pb::CodedOutputStream output) {
			WriteMessageField(output, 1, coreInfo);
			WriteMessageField(output, 2, heroes);
			WriteMessageField(output, 3, battle);
			WriteMessageField(output, 5, battleProgress);
			WriteMessageField(output, 6, additionalInfo);
			WriteMessageField(output, 7, playerAlliance);
			WriteMessageField(output, 8, questsProgress);
			WriteMessageField(output, 9, linkedAccounts);
			if (playerId != null) {
				output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(playerId);
			}
		}

		/// <summary>
		/// A null message writes nothing, which is how an absent field is encoded. Otherwise it
		/// writes a length-delimited tag and then the nested message.
		/// </summary>
		private static void WriteMessageField(pb::CodedOutputStream output, int fieldNumber, pb::IMessage message) {
			if (message != null) {
				output.WriteTag(fieldNumber, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(message);
			}
		}

		/// <summary>
		/// Must count exactly the bytes WriteTo writes, under the same conditions. For example,
		/// playerId "abc" adds 5 bytes: 1 for the tag (field numbers up to 15 fit in one byte), 1
		/// for the length and 3 for the text.
		/// </summary>
		public int CalculateSize() {
			int size = 0;
			size += MessageFieldSize(1, coreInfo);
			size += MessageFieldSize(2, heroes);
			size += MessageFieldSize(3, battle);
			size += MessageFieldSize(5, battleProgress);
			size += MessageFieldSize(6, additionalInfo);
			size += MessageFieldSize(7, playerAlliance);
			size += MessageFieldSize(8, questsProgress);
			size += MessageFieldSize(9, linkedAccounts);
			if (playerId != null) {
				size += pb::CodedOutputStream.ComputeTagSize(4) + pb::CodedOutputStream.ComputeStringSize(playerId);
			}
			return size;
		}

		private static int MessageFieldSize(int fieldNumber, pb::IMessage message) {
			if (message == null) {
				return 0;
			}
			return pb::CodedOutputStream.ComputeTagSize(fieldNumber) + pb::CodedOutputStream.ComputeMessageSize(message);
		}

		/// <summary>
		/// A null other changes nothing. Each sub-message set in other is merged into this one,
		/// creating an empty instance first when this side is null, so values here survive where
		/// other leaves them unset. playerId is replaced outright, even by null.
		/// </summary>
		public void MergeFrom(PlayerTO other) {
			if (other == null) {
				return;
			}
			if (other.coreInfo != null) {
				if (coreInfo == null) coreInfo = new PlayerBasicTO();
				coreInfo.MergeFrom(other.coreInfo);
			}
			if (other.heroes != null) {
				if (heroes == null) heroes = new PlayerHeroesTO();
				heroes.MergeFrom(other.heroes);
			}
			if (other.battle != null) {
				if (battle == null) battle = new PlayerBattleTO();
				battle.MergeFrom(other.battle);
			}
			if (other.battleProgress != null) {
				if (battleProgress == null) battleProgress = new PlayerBattleProgressTO();
				battleProgress.MergeFrom(other.battleProgress);
			}
			if (other.additionalInfo != null) {
				if (additionalInfo == null) additionalInfo = new PlayerAdditionalInfoTO();
				additionalInfo.MergeFrom(other.additionalInfo);
			}
			if (other.playerAlliance != null) {
				if (playerAlliance == null) playerAlliance = new AllianceTO();
				playerAlliance.MergeFrom(other.playerAlliance);
			}
			if (other.questsProgress != null) {
				if (questsProgress == null) questsProgress = new PlayerQuestsProgressTO();
				questsProgress.MergeFrom(other.questsProgress);
			}
			if (other.linkedAccounts != null) {
				if (linkedAccounts == null) linkedAccounts = new PlayerLinkedAccountsTO();
				linkedAccounts.MergeFrom(other.linkedAccounts);
			}
			playerId = other.playerId;
		}

		/// <summary>
		/// Reads tags until ReadTag returns 0 at the end of input. Message fields are read into the
		/// existing instance, created on first need, so a repeated field or data already held is
		/// merged rather than replaced. Field numbers outside 1 to 9 are skipped.
		/// </summary>
		public void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (pb::WireFormat.GetTagFieldNumber(tag)) {
				case 1:
					if (coreInfo == null) coreInfo = new PlayerBasicTO();
					input.ReadMessage(coreInfo);
					break;
				case 2:
					if (heroes == null) heroes = new PlayerHeroesTO();
					input.ReadMessage(heroes);
					break;
				case 3:
					if (battle == null) battle = new PlayerBattleTO();
					input.ReadMessage(battle);
					break;
				case 4:
					playerId = input.ReadString();
					break;
				case 5:
					if (battleProgress == null) battleProgress = new PlayerBattleProgressTO();
					input.ReadMessage(battleProgress);
					break;
				case 6:
					if (additionalInfo == null) additionalInfo = new PlayerAdditionalInfoTO();
					input.ReadMessage(additionalInfo);
					break;
				case 7:
					if (playerAlliance == null) playerAlliance = new AllianceTO();
					input.ReadMessage(playerAlliance);
					break;
				case 8:
					if (questsProgress == null) questsProgress = new PlayerQuestsProgressTO();
					input.ReadMessage(questsProgress);
					break;
				case 9:
					if (linkedAccounts == null) linkedAccounts = new PlayerLinkedAccountsTO();
					input.ReadMessage(linkedAccounts);
					break;
				default:
					input.SkipLastField();
					break;
				}
			}
		}

		/// <summary>
		/// Builds a team-1 entry from the player's name, level, profile icon and current deck.
		/// coreInfo, heroes and battle, with their dictionaries, must be non-null or this throws.
		/// If no deck is stored under currentDeckIndex, TryGetValue leaves deck null and the
		/// participant gets no heroes.
		/// </summary>
		public BattleParticipantTO AsParticipantInBattle(snake.gameconfig.BattleModeType battleMode) {
			Dictionary<string, PlayerHeroTO> playersHeroes = heroes.unlockedHeroes;
			HeroDeck deck;
			BattleParticipantTO participant = new BattleParticipantTO();
			participant.playerId = playerId;
			participant.teamId = 1;
			participant.playerInfo = new PlayerInfoTO();
			participant.playerInfo.name             = coreInfo.playerName;
			participant.playerInfo.level            = coreInfo.level;
			participant.playerInfo.portrait         = coreInfo.playerProfileIconId;
			battle.decks.TryGetValue(battle.currentDeckIndex, out deck);
			if (deck != null) {
				// Keeps deck order and drops ids that are not unlocked: a deck "a", "b", "c" with
				// only "a" and "c" unlocked yields those two heroes. The player's own PlayerHeroTO
				// objects are added, not copies.
				for (int heroIndex=0; heroIndex < deck.heroes.Count; heroIndex++) {
					string heroId = deck.heroes[heroIndex];
					if (playersHeroes.ContainsKey(heroId)) {
						participant.heroes.Add(playersHeroes[heroId]);
					}
				}
			}
			return participant;
		}

    }
}
