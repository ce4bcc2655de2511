/*
 * Holds one configuration message as public fields and converts it to and from the protobuf binary
 * wire format. It has scalar settings, nested configuration messages and three repeated lists.
 * WriteTo and CalculateSize skip the same default values, so the size computed up front matches
 * the bytes later written. ReadFrom and MergeFrom both fill an existing instance in place: nested
 * messages are merged into instances that already exist, and list fields are appended to. The copy
 * constructor, Equals and GetHashCode walk the same fields in the same order, so a new field has
 * to be added to each of them and to the codec methods.
 */
using pb = global::Google.Protobuf;
using protobuf;

namespace snake.gameconfig
{

	/// <summary>
	/// Implements the generic and non-generic message interfaces together with equality and deep
	/// cloning, so instances can be nested, copied and compared like the other config messages.
	/// </summary>
	public class RootConfig : pb::IMessage<RootConfig>, pb::IMessage, System.IEquatable<RootConfig>, pb::IDeepCloneable<RootConfig>
	{
		public string version;
		public BattleConfig battleConfig;
		public InitPlayerConfig newPlayerConfig;
		public int maxLeaderBoardPositions;
		/// <summary>
		/// Shared static metadata for field 26, a length-delimited string field. WriteTo,
		/// CalculateSize and ReadFrom all pass this same object to FieldCodec, so the field number
		/// and encoding stay consistent across the three.
		/// </summary>
		public static FieldMeta<string> dynamicLoadingBattleAnimsheetsMeta = new FieldMeta<string>(false, 26, pb::WireFormat.WireType.LengthDelimited, new StringMessageCodec());
		/// <summary>
		/// Starts as an empty list rather than null because MergeFrom and ReadFrom call AddRange
		/// and Add on it without a null check.
		/// </summary>
		public System.Collections.Generic.List<string> dynamicLoadingBattleAnimsheets = new System.Collections.Generic.List<string>();
		public int ticketDurationMS;
		public EloSystemConfig eloSystemConfig;
		public AllianceConfig allianceConfig;
		public int maxNumberOfDecks;
		public InAppPurchaseConfig inAppPurchaseConfig;
		public ChatConfig chatConfig;
		public int maxNumOfNotifications;
		/// <summary>
		/// A non-zero default: the literal 600000 is repeated in GetHashCode, WriteTo and
		/// CalculateSize, where it marks the value as "not set". Changing it here without changing
		/// those checks would make a default instance write this field.
		/// </summary>
		public long battleLengthBufferForBattleModeResetMS = 600000L;
		public int maxChatMessageLength;
		public NotificationConfig notificationConfig;
		public CoopConfig coopConfig;
		/// <summary>
		/// Metadata for field 42, encoded as varints; the enum codec converts each value to its int
		/// and back with plain casts. In C#, casting an int that matches no declared member still
		/// yields an enum value, so unrecognised numbers survive decoding.
		/// </summary>
		public static FieldMeta<GameFeature> closedFeaturesMeta = new FieldMeta<GameFeature>( false, 42, pb::WireFormat.WireType.Varint, new EnumMessageCodec<GameFeature>(w => (int)w, s => (GameFeature)s) );
		public System.Collections.Generic.List<GameFeature> closedFeatures = new System.Collections.Generic.List<GameFeature>();
		public TutorialConfig tutorialConfig;
		public BotsConfig botsConfig;
		public int hoursBetweenLeaderboardResets;
		public int maxTrophiesAtLeaderboardReset;
		public int maxReplays;
		public QuestsConfig questsConfig;
		public MatchMakingLevelsConfig matchMakingLevelsConfig;
		public int minSecondsBetweenFinishingSinglePlayerBattles;
		public ClientVersion minVersion;
		/// <summary>
		/// Metadata for field 52, a repeated length-delimited string field handled the same way as
		/// field 26.
		/// </summary>
		public static FieldMeta<string> battleModeIdsWithReplaysMeta = new FieldMeta<string>(false, 52, pb::WireFormat.WireType.LengthDelimited, new StringMessageCodec());
		public System.Collections.Generic.List<string> battleModeIdsWithReplays = new System.Collections.Generic.List<string>();
		public int maxNameSize;
		public BattleModeRotationConfig battleModeRotationConfig;
		public PrivateBattleRoomsConfig privateBattleRoomsConfig;
		public LeaderboardStorageConfig leaderboardStorageConfig;

		/// <summary>
		/// Leaves scalars at zero, message fields null and lists empty through the field
		/// initializers; the one exception is the buffer field, which starts at 600000.
		/// </summary>
		public RootConfig () {
		}

		/// <summary>
		/// Builds a deep copy: scalars and the version string are assigned directly, and each
		/// non-null nested message is duplicated through Cloner.Clone, so changing a nested config
		/// in the copy does not touch the source. A null nested message stays null. Passing a null
		/// other throws NullReferenceException on the first field access.
		/// </summary>
		public RootConfig (RootConfig other) : this()
		{
			version = other.version;
			if (other.battleConfig != null) {
				battleConfig = Cloner.Clone<BattleConfig>(other.battleConfig);
			} else {
				battleConfig = null;
			}
			if (other.newPlayerConfig != null) {
				newPlayerConfig = Cloner.Clone<InitPlayerConfig>(other.newPlayerConfig);
			} else {
				newPlayerConfig = null;
			}
			maxLeaderBoardPositions = other.maxLeaderBoardPositions;
			// Repeated fields go through Cloner.CloneImmutables; their element types here are
			// string and an enum, both immutable in C#, so only the list itself has to be
			// duplicated.
			dynamicLoadingBattleAnimsheets = Cloner.CloneImmutables<string>(other.dynamicLoadingBattleAnimsheets);
			ticketDurationMS = other.ticketDurationMS;
			if (other.eloSystemConfig != null) {
				eloSystemConfig = Cloner.Clone<EloSystemConfig>(other.eloSystemConfig);
			} else {
				eloSystemConfig = null;
			}
			if (other.allianceConfig != null) {
				allianceConfig = Cloner.Clone<AllianceConfig>(other.allianceConfig);
			} else {
				allianceConfig = null;
			}
			maxNumberOfDecks = other.maxNumberOfDecks;
			if (other.inAppPurchaseConfig != null) {
				inAppPurchaseConfig = Cloner.Clone<InAppPurchaseConfig>(other.inAppPurchaseConfig);
			} else {
				inAppPurchaseConfig = null;
			}
			if (other.chatConfig != null) {
				chatConfig = Cloner.Clone<ChatConfig>(other.chatConfig);
			} else {
				chatConfig = null;
			}
			maxNumOfNotifications = other.maxNumOfNotifications;
			battleLengthBufferForBattleModeResetMS = other.battleLengthBufferForBattleModeResetMS;
			maxChatMessageLength = other.maxChatMessageLength;
			if (other.notificationConfig != null) {
				notificationConfig = Cloner.Clone<NotificationConfig>(other.notificationConfig);
			} else {
				notificationConfig = null;
			}
			if (other.coopConfig != null) {
				coopConfig = Cloner.Clone<CoopConfig>(other.coopConfig);
			} else {
				coopConfig = null;
			}
			closedFeatures = Cloner.CloneImmutables<GameFeature>(other.closedFeatures);
			if (other.tutorialConfig != null) {
				tutorialConfig = Cloner.Clone<TutorialConfig>(other.tutorialConfig);
			} else {
				tutorialConfig = null;
			}
			if (other.botsConfig != null) {
				botsConfig = Cloner.Clone<BotsConfig>(other.botsConfig);
			} else {
				botsConfig = null;
			}
			hoursBetweenLeaderboardResets = other.hoursBetweenLeaderboardResets;
			maxTrophiesAtLeaderboardReset = other.maxTrophiesAtLeaderboardReset;
			maxReplays = other.maxReplays;
			if (other.questsConfig != null) {
				questsConfig = Cloner.Clone<QuestsConfig>(other.questsConfig);
			} else {
				questsConfig = null;
			}
			if (other.matchMakingLevelsConfig != null) {
				matchMakingLevelsConfig = Cloner.Clone<MatchMakingLevelsConfig>(other.matchMakingLevelsConfig);
			} else {
				matchMakingLevelsConfig = null;
			}
			minSecondsBetweenFinishingSinglePlayerBattles = other.minSecondsBetweenFinishingSinglePlayerBattles;
			if (other.minVersion != null) {
				minVersion = Cloner.Clone<ClientVersion>(other.minVersion);
			} else {
				minVersion = null;
			}
			battleModeIdsWithReplays = Cloner.CloneImmutables<string>(other.battleModeIdsWithReplays);
			maxNameSize = other.maxNameSize;
			if (other.battleModeRotationConfig != null) {
				battleModeRotationConfig = Cloner.Clone<BattleModeRotationConfig>(other.battleModeRotationConfig);
			} else {
				battleModeRotationConfig = null;
			}
			if (other.privateBattleRoomsConfig != null) {
				privateBattleRoomsConfig = Cloner.Clone<PrivateBattleRoomsConfig>(other.privateBattleRoomsConfig);
			} else {
				privateBattleRoomsConfig = null;
			}
			if (other.leaderboardStorageConfig != null) {
				leaderboardStorageConfig = Cloner.Clone<LeaderboardStorageConfig>(other.leaderboardStorageConfig);
			} else {
				leaderboardStorageConfig = null;
			}
		}

		/// <summary>
		/// Typed deep copy for callers, built by the copy constructor.
		/// </summary>
		public RootConfig Clone ()
		{
			return new RootConfig(this);
		}

		/// <summary>
		/// Untyped version of Clone for code that handles messages through the non-generic
		/// interface; it builds the same deep copy.
		/// </summary>
		public object CloneMessage ()
		{
			return new RootConfig(this);
		}

		/// <summary>
		/// The `as` cast turns a null or a non-RootConfig argument into null, which the typed
		/// overload then rejects with false.
		/// </summary>
		public override bool Equals (object other)
		{
			return this.Equals(other as RootConfig);
		}

		/// <summary>
		/// Returns false on the first field that differs, so the result is true only when every
		/// field matches. Nested messages and lists are compared through Comparator.Equals, while
		/// ints and the long use plain inequality.
		/// </summary>
		public bool Equals (RootConfig other)
		{
			// A null argument is never equal to an instance.
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			// Comparing an instance with itself returns true at once, without walking the fields.
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(version, other.version)) {
				return false;
			}
			if (!Comparator.Equals(battleConfig, other.battleConfig)) {
				return false;
			}
			if (!Comparator.Equals(newPlayerConfig, other.newPlayerConfig)) {
				return false;
			}
			if (maxLeaderBoardPositions != other.maxLeaderBoardPositions) {
				return false;
			}
			if (!Comparator.Equals(dynamicLoadingBattleAnimsheets, other.dynamicLoadingBattleAnimsheets)) {
				return false;
			}
			if (ticketDurationMS != other.ticketDurationMS) {
				return false;
			}
			if (!Comparator.Equals(eloSystemConfig, other.eloSystemConfig)) {
				return false;
			}
			if (!Comparator.Equals(allianceConfig, other.allianceConfig)) {
				return false;
			}
			if (maxNumberOfDecks != other.maxNumberOfDecks) {
				return false;
			}
			if (!Comparator.Equals(inAppPurchaseConfig, other.inAppPurchaseConfig)) {
				return false;
			}
			if (!Comparator.Equals(chatConfig, other.chatConfig)) {
				return false;
			}
			if (maxNumOfNotifications != other.maxNumOfNotifications) {
				return false;
			}
			if (battleLengthBufferForBattleModeResetMS != other.battleLengthBufferForBattleModeResetMS) {
				return false;
			}
			if (maxChatMessageLength != other.maxChatMessageLength) {
				return false;
			}
			if (!Comparator.Equals(notificationConfig, other.notificationConfig)) {
				return false;
			}
			if (!Comparator.Equals(coopConfig, other.coopConfig)) {
				return false;
			}
			if (!Comparator.Equals(closedFeatures, other.closedFeatures)) {
				return false;
			}
			if (!Comparator.Equals(tutorialConfig, other.tutorialConfig)) {
				return false;
			}
			if (!Comparator.Equals(botsConfig, other.botsConfig)) {
				return false;
			}
			if (hoursBetweenLeaderboardResets != other.hoursBetweenLeaderboardResets) {
				return false;
			}
			if (maxTrophiesAtLeaderboardReset != other.maxTrophiesAtLeaderboardReset) {
				return false;
			}
			if (maxReplays != other.maxReplays) {
				return false;
			}
			if (!Comparator.Equals(questsConfig, other.questsConfig)) {
				return false;
			}
			if (!Comparator.Equals(matchMakingLevelsConfig, other.matchMakingLevelsConfig)) {
				return false;
			}
			if (minSecondsBetweenFinishingSinglePlayerBattles != other.minSecondsBetweenFinishingSinglePlayerBattles) {
				return false;
			}
			if (!Comparator.Equals(minVersion, other.minVersion)) {
				return false;
			}
			if (!Comparator.Equals(battleModeIdsWithReplays, other.battleModeIdsWithReplays)) {
				return false;
			}
			if (maxNameSize != other.maxNameSize) {
				return false;
			}
			if (!Comparator.Equals(battleModeRotationConfig, other.battleModeRotationConfig)) {
				return false;
			}
			if (!Comparator.Equals(privateBattleRoomsConfig, other.privateBattleRoomsConfig)) {
				return false;
			}
			if (!Comparator.Equals(leaderboardStorageConfig, other.leaderboardStorageConfig)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Starts at 1 and XORs in each field's hash only when that field differs from its default.
		/// A default instance therefore hashes to 1 plus whatever Comparator.GetHashCode returns
		/// for the three empty lists. Because XOR does not depend on order, the hash is the same
		/// whichever order the fields are visited in.
		/// </summary>
		public override int GetHashCode ()
		{
			int hash = 1;
			// A null version and an empty version both add nothing here, so they hash alike even
			// though Equals may still tell them apart.
			if (version != null && version.Length != 0) hash ^= version.GetHashCode();
			if (battleConfig != null) hash ^= battleConfig.GetHashCode();
			if (newPlayerConfig != null) hash ^= newPlayerConfig.GetHashCode();
			if (maxLeaderBoardPositions != 0) hash ^= maxLeaderBoardPositions.GetHashCode();
			// List hashes are XORed in without a guard, leaving Comparator.GetHashCode to decide
			// what an empty list contributes.
			hash ^= Comparator.GetHashCode(dynamicLoadingBattleAnimsheets);
			if (ticketDurationMS != 0) hash ^= ticketDurationMS.GetHashCode();
			if (eloSystemConfig != null) hash ^= eloSystemConfig.GetHashCode();
			if (allianceConfig != null) hash ^= allianceConfig.GetHashCode();
			if (maxNumberOfDecks != 0) hash ^= maxNumberOfDecks.GetHashCode();
			if (inAppPurchaseConfig != null) hash ^= inAppPurchaseConfig.GetHashCode();
			if (chatConfig != null) hash ^= chatConfig.GetHashCode();
			if (maxNumOfNotifications != 0) hash ^= maxNumOfNotifications.GetHashCode();
			// Skipped at its default of 600000 rather than zero, in line with how WriteTo treats
			// this field.
			if (battleLengthBufferForBattleModeResetMS != 600000L) hash ^= battleLengthBufferForBattleModeResetMS.GetHashCode();
			if (maxChatMessageLength != 0) hash ^= maxChatMessageLength.GetHashCode();
			if (notificationConfig != null) hash ^= notificationConfig.GetHashCode();
			if (coopConfig != null) hash ^= coopConfig.GetHashCode();
			hash ^= Comparator.GetHashCode(closedFeatures);
			if (tutorialConfig != null) hash ^= tutorialConfig.GetHashCode();
			if (botsConfig != null) hash ^= botsConfig.GetHashCode();
			if (hoursBetweenLeaderboardResets != 0) hash ^= hoursBetweenLeaderboardResets.GetHashCode();
			if (maxTrophiesAtLeaderboardReset != 0) hash ^= maxTrophiesAtLeaderboardReset.GetHashCode();
			if (maxReplays != 0) hash ^= maxReplays.GetHashCode();
			if (questsConfig != null) hash ^= questsConfig.GetHashCode();
			if (matchMakingLevelsConfig != null) hash ^= matchMakingLevelsConfig.GetHashCode();
			if (minSecondsBetweenFinishingSinglePlayerBattles != 0) hash ^= minSecondsBetweenFinishingSinglePlayerBattles.GetHashCode();
			if (minVersion != null) hash ^= minVersion.GetHashCode();
			hash ^= Comparator.GetHashCode(battleModeIdsWithReplays);
			if (maxNameSize != 0) hash ^= maxNameSize.GetHashCode();
			if (battleModeRotationConfig != null) hash ^= battleModeRotationConfig.GetHashCode();
			if (privateBattleRoomsConfig != null) hash ^= privateBattleRoomsConfig.GetHashCode();
			if (leaderboardStorageConfig != null) hash ^= leaderboardStorageConfig.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Writes each field as a tag followed by its value, in ascending field-number order.
		/// Scalars equal to their default and null messages are left out entirely. Repeated fields
		/// are written by FieldCodec using the field number and wire type stored in their static
		/// metadata.
		/// </summary>
		public void WriteTo (pb::CodedOutputStream output)
		{
			// Only null is skipped, so an empty version string is still written as field 1 with
			// length zero.
			if (version != null) {
				output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(version);
			}
			if (battleConfig != null) {
				output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
				// WriteMessage writes the nested message with a length prefix, which is why the
				// tag uses the LengthDelimited wire type.
				output.WriteMessage(battleConfig);
			}
			if (newPlayerConfig != null) {
				// Field numbers jump from 2 to 16 and later leave gaps (18–25, 29, 34–36). A new
				// field has to use a number that is not already taken, and the same number must
				// appear in WriteTo, CalculateSize and ReadFrom.
				output.WriteTag(16, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(newPlayerConfig);
			}
			if (maxLeaderBoardPositions != 0) {
				output.WriteTag(17, pb::WireFormat.WireType.Varint);
				// WriteInt32 encodes as a varint; a negative value takes the full ten-byte form.
				output.WriteInt32(maxLeaderBoardPositions);
			}
			// FieldCodec writes the field 26 list with the tag and encoding given by its meta; for
			// an empty list it presumably writes nothing.
			FieldCodec.WriteTo(output, dynamicLoadingBattleAnimsheetsMeta, dynamicLoadingBattleAnimsheets);
			if (ticketDurationMS != 0) {
				output.WriteTag(27, pb::WireFormat.WireType.Varint);
				output.WriteInt32(ticketDurationMS);
			}
			if (eloSystemConfig != null) {
				output.WriteTag(28, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(eloSystemConfig);
			}
			if (allianceConfig != null) {
				output.WriteTag(30, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(allianceConfig);
			}
			if (maxNumberOfDecks != 0) {
				output.WriteTag(31, pb::WireFormat.WireType.Varint);
				output.WriteInt32(maxNumberOfDecks);
			}
			if (inAppPurchaseConfig != null) {
				output.WriteTag(32, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(inAppPurchaseConfig);
			}
			if (chatConfig != null) {
				output.WriteTag(33, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(chatConfig);
			}
			if (maxNumOfNotifications != 0) {
				output.WriteTag(37, pb::WireFormat.WireType.Varint);
				output.WriteInt32(maxNumOfNotifications);
			}
			// Written only when it differs from 600000. A reader that starts from a fresh instance
			// gets 600000 back, because ReadFrom leaves the initializer value in place when field
			// 38 is absent.
			if (battleLengthBufferForBattleModeResetMS != 600000L) {
				output.WriteTag(38, pb::WireFormat.WireType.Varint);
				output.WriteInt64(battleLengthBufferForBattleModeResetMS);
			}
			if (maxChatMessageLength != 0) {
				output.WriteTag(39, pb::WireFormat.WireType.Varint);
				output.WriteInt32(maxChatMessageLength);
			}
			if (notificationConfig != null) {
				output.WriteTag(40, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(notificationConfig);
			}
			if (coopConfig != null) {
				output.WriteTag(41, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(coopConfig);
			}
			// Field 42 list of enums, written through its metadata and enum codec.
			FieldCodec.WriteTo(output, closedFeaturesMeta, closedFeatures);
			if (tutorialConfig != null) {
				output.WriteTag(43, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(tutorialConfig);
			}
			if (botsConfig != null) {
				output.WriteTag(44, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(botsConfig);
			}
			if (hoursBetweenLeaderboardResets != 0) {
				output.WriteTag(45, pb::WireFormat.WireType.Varint);
				output.WriteInt32(hoursBetweenLeaderboardResets);
			}
			if (maxTrophiesAtLeaderboardReset != 0) {
				output.WriteTag(46, pb::WireFormat.WireType.Varint);
				output.WriteInt32(maxTrophiesAtLeaderboardReset);
			}
			if (maxReplays != 0) {
				output.WriteTag(47, pb::WireFormat.WireType.Varint);
				output.WriteInt32(maxReplays);
			}
			if (questsConfig != null) {
				output.WriteTag(48, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(questsConfig);
			}
			if (matchMakingLevelsConfig != null) {
				output.WriteTag(49, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(matchMakingLevelsConfig);
			}
			if (minSecondsBetweenFinishingSinglePlayerBattles != 0) {
				output.WriteTag(50, pb::WireFormat.WireType.Varint);
				output.WriteInt32(minSecondsBetweenFinishingSinglePlayerBattles);
			}
			if (minVersion != null) {
				output.WriteTag(51, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(minVersion);
			}
			// Field 52 list, written like the other string list.
			FieldCodec.WriteTo(output, battleModeIdsWithReplaysMeta, battleModeIdsWithReplays);
			if (maxNameSize != 0) {
				output.WriteTag(53, pb::WireFormat.WireType.Varint);
				output.WriteInt32(maxNameSize);
			}
			if (battleModeRotationConfig != null) {
				output.WriteTag(54, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(battleModeRotationConfig);
			}
			if (privateBattleRoomsConfig != null) {
				output.WriteTag(55, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(privateBattleRoomsConfig);
			}
			if (leaderboardStorageConfig != null) {
				output.WriteTag(56, pb::WireFormat.WireType.LengthDelimited);
				output.WriteMessage(leaderboardStorageConfig);
			}
		}

		/// <summary>
		/// Must count exactly the bytes WriteTo emits, with the same skip conditions, since callers
		/// size buffers or length prefixes from it. Each field adds its tag size plus the encoded
		/// value size.
		/// </summary>
		public int CalculateSize ()
		{
			int size = 0;
			if (version != null) {
				// A tag is the varint of (field number << 3) | wire type. For field 1 as
				// length-delimited that is (1 << 3) | 2 = 10, which fits in one varint byte, hence
				// the 1.
				size += 1 + pb::CodedOutputStream.ComputeStringSize(version);
			}
			if (battleConfig != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(battleConfig);
			}
			if (newPlayerConfig != null) {
				// For field 16 as length-delimited the tag is (16 << 3) | 2 = 130, above 127, so
				// it needs two varint bytes. Every field from 16 up to 56 stays below 16384 and
				// therefore costs 2.
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(newPlayerConfig);
			}
			if (maxLeaderBoardPositions != 0) {
				// ComputeInt32Size gives one to five bytes for non-negative values and ten for
				// negative ones. For example, maxLeaderBoardPositions = 100 fits in one byte, so
				// this adds 2 + 1 = 3.
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxLeaderBoardPositions);
			}
			// The list's tags and element sizes come from FieldCodec and the same metadata used
			// for writing, which keeps the two in agreement.
			size += FieldCodec.CalculateSize(dynamicLoadingBattleAnimsheetsMeta, dynamicLoadingBattleAnimsheets);
			if (ticketDurationMS != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(ticketDurationMS);
			}
			if (eloSystemConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(eloSystemConfig);
			}
			if (allianceConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(allianceConfig);
			}
			if (maxNumberOfDecks != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxNumberOfDecks);
			}
			if (inAppPurchaseConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(inAppPurchaseConfig);
			}
			if (chatConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(chatConfig);
			}
			if (maxNumOfNotifications != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxNumOfNotifications);
			}
			if (battleLengthBufferForBattleModeResetMS != 600000L) {
				// Uses the Int64 size because this field is written with WriteInt64, and the same
				// 600000 skip as in WriteTo.
				size += 2 + pb::CodedOutputStream.ComputeInt64Size(battleLengthBufferForBattleModeResetMS);
			}
			if (maxChatMessageLength != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxChatMessageLength);
			}
			if (notificationConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(notificationConfig);
			}
			if (coopConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(coopConfig);
			}
			size += FieldCodec.CalculateSize(closedFeaturesMeta, closedFeatures);
			if (tutorialConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(tutorialConfig);
			}
			if (botsConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(botsConfig);
			}
			if (hoursBetweenLeaderboardResets != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(hoursBetweenLeaderboardResets);
			}
			if (maxTrophiesAtLeaderboardReset != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxTrophiesAtLeaderboardReset);
			}
			if (maxReplays != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxReplays);
			}
			if (questsConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(questsConfig);
			}
			if (matchMakingLevelsConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(matchMakingLevelsConfig);
			}
			if (minSecondsBetweenFinishingSinglePlayerBattles != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(minSecondsBetweenFinishingSinglePlayerBattles);
			}
			if (minVersion != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(minVersion);
			}
			size += FieldCodec.CalculateSize(battleModeIdsWithReplaysMeta, battleModeIdsWithReplays);
			if (maxNameSize != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxNameSize);
			}
			if (battleModeRotationConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(battleModeRotationConfig);
			}
			if (privateBattleRoomsConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(privateBattleRoomsConfig);
			}
			if (leaderboardStorageConfig != null) {
				size += 2 + pb::CodedOutputStream.ComputeMessageSize(leaderboardStorageConfig);
			}
			return size;
		}

		/// <summary>
		/// Folds other into this instance in place. A null other is ignored. Nested messages are
		/// merged recursively, with a fresh instance created first when this side is null, so
		/// existing sub-fields that other leaves unset are kept. The three lists are appended to.
		/// </summary>
		public void MergeFrom (RootConfig other)
		{
			if (other == null) {
				return;
			}
			// Scalars and version are assigned outright, not only when set in other. Merging a
			// message whose ints are zero or whose version is null therefore resets those values
			// here.
			version = other.version;
			if (other.battleConfig != null) {
				// Creating an empty target before merging means the nested result equals other's
				// nested message when this side had none.
				if (battleConfig == null) {
					battleConfig = new BattleConfig();
				}
				battleConfig.MergeFrom(other.battleConfig);
			}
			if (other.newPlayerConfig != null) {
				if (newPlayerConfig == null) {
					newPlayerConfig = new InitPlayerConfig();
				}
				newPlayerConfig.MergeFrom(other.newPlayerConfig);
			}
			maxLeaderBoardPositions = other.maxLeaderBoardPositions;
			// AddRange appends and does not remove duplicates, so merging the same source twice
			// doubles these entries.
			dynamicLoadingBattleAnimsheets.AddRange(other.dynamicLoadingBattleAnimsheets);
			ticketDurationMS = other.ticketDurationMS;
			if (other.eloSystemConfig != null) {
				if (eloSystemConfig == null) {
					eloSystemConfig = new EloSystemConfig();
				}
				eloSystemConfig.MergeFrom(other.eloSystemConfig);
			}
			if (other.allianceConfig != null) {
				if (allianceConfig == null) {
					allianceConfig = new AllianceConfig();
				}
				allianceConfig.MergeFrom(other.allianceConfig);
			}
			maxNumberOfDecks = other.maxNumberOfDecks;
			if (other.inAppPurchaseConfig != null) {
				if (inAppPurchaseConfig == null) {
					inAppPurchaseConfig = new InAppPurchaseConfig();
				}
				inAppPurchaseConfig.MergeFrom(other.inAppPurchaseConfig);
			}
			if (other.chatConfig != null) {
				if (chatConfig == null) {
					chatConfig = new ChatConfig();
				}
				chatConfig.MergeFrom(other.chatConfig);
			}
			maxNumOfNotifications = other.maxNumOfNotifications;
			// The buffer is copied even when other still holds 600000, so it always ends up equal
			// to other's value.
			battleLengthBufferForBattleModeResetMS = other.battleLengthBufferForBattleModeResetMS;
			maxChatMessageLength = other.maxChatMessageLength;
			if (other.notificationConfig != null) {
				if (notificationConfig == null) {
					notificationConfig = new NotificationConfig();
				}
				notificationConfig.MergeFrom(other.notificationConfig);
			}
			if (other.coopConfig != null) {
				if (coopConfig == null) {
					coopConfig = new CoopConfig();
				}
				coopConfig.MergeFrom(other.coopConfig);
			}
			// Enum list appended the same way, keeping duplicates.
			closedFeatures.AddRange(other.closedFeatures);
			if (other.tutorialConfig != null) {
				if (tutorialConfig == null) {
					tutorialConfig = new TutorialConfig();
				}
				tutorialConfig.MergeFrom(other.tutorialConfig);
			}
			if (other.botsConfig != null) {
				if (botsConfig == null) {
					botsConfig = new BotsConfig();
				}
				botsConfig.MergeFrom(other.botsConfig);
			}
			hoursBetweenLeaderboardResets = other.hoursBetweenLeaderboardResets;
			maxTrophiesAtLeaderboardReset = other.maxTrophiesAtLeaderboardReset;
			maxReplays = other.maxReplays;
			if (other.questsConfig != null) {
				if (questsConfig == null) {
					questsConfig = new QuestsConfig();
				}
				questsConfig.MergeFrom(other.questsConfig);
			}
			if (other.matchMakingLevelsConfig != null) {
				if (matchMakingLevelsConfig == null) {
					matchMakingLevelsConfig = new MatchMakingLevelsConfig();
				}
				matchMakingLevelsConfig.MergeFrom(other.matchMakingLevelsConfig);
			}
			minSecondsBetweenFinishingSinglePlayerBattles = other.minSecondsBetweenFinishingSinglePlayerBattles;
			if (other.minVersion != null) {
				if (minVersion == null) {
					minVersion = new ClientVersion();
				}
				minVersion.MergeFrom(other.minVersion);
			}
			// Appended, so replay mode ids from both messages are kept in order, this instance's
			// first.
			battleModeIdsWithReplays.AddRange(other.battleModeIdsWithReplays);
			maxNameSize = other.maxNameSize;
			if (other.battleModeRotationConfig != null) {
				if (battleModeRotationConfig == null) {
					battleModeRotationConfig = new BattleModeRotationConfig();
				}
				battleModeRotationConfig.MergeFrom(other.battleModeRotationConfig);
			}
			if (other.privateBattleRoomsConfig != null) {
				if (privateBattleRoomsConfig == null) {
					privateBattleRoomsConfig = new PrivateBattleRoomsConfig();
				}
				privateBattleRoomsConfig.MergeFrom(other.privateBattleRoomsConfig);
			}
			if (other.leaderboardStorageConfig != null) {
				if (leaderboardStorageConfig == null) {
					leaderboardStorageConfig = new LeaderboardStorageConfig();
				}
				leaderboardStorageConfig.MergeFrom(other.leaderboardStorageConfig);
			}
		}

		/// <summary>
		/// Reads tags until the stream ends and dispatches on the field number. Fields are not
		/// cleared first, so reading into a used instance merges the input with its current
		/// contents.
		/// </summary>
		public void ReadFrom (pb::CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop.
			while ((tag = input.ReadTag()) != 0) {
				// Only the field number picks the case; the wire type in the tag is not checked
				// against what each case expects.
				switch (pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					// Unknown field numbers are skipped and not kept, so re-serialising the
					// message drops them.
					input.SkipLastField();
					break;
				case 1: {
					version = input.ReadString();
					break;
				}
				case 2: {
					// If field 2 occurs more than once, or battleConfig is already set, the new
					// bytes are merged into the existing object rather than replacing it.
					if (battleConfig == null) {
						battleConfig = new BattleConfig();
					}
					input.ReadMessage(battleConfig);
					break;
				}
				case 16: {
					if (newPlayerConfig == null) {
						newPlayerConfig = new InitPlayerConfig();
					}
					input.ReadMessage(newPlayerConfig);
					break;
				}
				case 17: {
					// For repeated occurrences of a scalar field, the last value read wins.
					maxLeaderBoardPositions = input.ReadInt32();
					break;
				}
				case 26: {
					// FieldCodec decodes the field 26 payload using its metadata and calls the
					// callback once for each string, adding it to the end of the list.
					FieldCodec.ReadInto(input, dynamicLoadingBattleAnimsheetsMeta, v1 => {
						dynamicLoadingBattleAnimsheets.Add(v1);
					});
					break;
				}
				case 27: {
					ticketDurationMS = input.ReadInt32();
					break;
				}
				case 28: {
					if (eloSystemConfig == null) {
						eloSystemConfig = new EloSystemConfig();
					}
					input.ReadMessage(eloSystemConfig);
					break;
				}
				case 30: {
					if (allianceConfig == null) {
						allianceConfig = new AllianceConfig();
					}
					input.ReadMessage(allianceConfig);
					break;
				}
				case 31: {
					maxNumberOfDecks = input.ReadInt32();
					break;
				}
				case 32: {
					if (inAppPurchaseConfig == null) {
						inAppPurchaseConfig = new InAppPurchaseConfig();
					}
					input.ReadMessage(inAppPurchaseConfig);
					break;
				}
				case 33: {
					if (chatConfig == null) {
						chatConfig = new ChatConfig();
					}
					input.ReadMessage(chatConfig);
					break;
				}
				case 37: {
					maxNumOfNotifications = input.ReadInt32();
					break;
				}
				case 38: {
					// Read as a 64-bit varint to match WriteInt64; if field 38 never appears, the
					// current value, 600000 on a fresh instance, is left as it is.
					battleLengthBufferForBattleModeResetMS = input.ReadInt64();
					break;
				}
				case 39: {
					maxChatMessageLength = input.ReadInt32();
					break;
				}
				case 40: {
					if (notificationConfig == null) {
						notificationConfig = new NotificationConfig();
					}
					input.ReadMessage(notificationConfig);
					break;
				}
				case 41: {
					if (coopConfig == null) {
						coopConfig = new CoopConfig();
					}
					input.ReadMessage(coopConfig);
					break;
				}
				case 42: {
					// Each decoded enum value is appended; values arrive through the metadata's
					// int-to-enum cast.
					FieldCodec.ReadInto(input, closedFeaturesMeta, v => {
						closedFeatures.Add(v);
					});
					break;
				}
				case 43: {
					if (tutorialConfig == null) {
						tutorialConfig = new TutorialConfig();
					}
					input.ReadMessage(tutorialConfig);
					break;
				}
				case 44: {
					if (botsConfig == null) {
						botsConfig = new BotsConfig();
					}
					input.ReadMessage(botsConfig);
					break;
				}
				case 45: {
					hoursBetweenLeaderboardResets = input.ReadInt32();
					break;
				}
				case 46: {
					maxTrophiesAtLeaderboardReset = input.ReadInt32();
					break;
				}
				case 47: {
					maxReplays = input.ReadInt32();
					break;
				}
				case 48: {
					if (questsConfig == null) {
						questsConfig = new QuestsConfig();
					}
					input.ReadMessage(questsConfig);
					break;
				}
				case 49: {
					if (matchMakingLevelsConfig == null) {
						matchMakingLevelsConfig = new MatchMakingLevelsConfig();
					}
					input.ReadMessage(matchMakingLevelsConfig);
					break;
				}
				case 50: {
					minSecondsBetweenFinishingSinglePlayerBattles = input.ReadInt32();
					break;
				}
				case 51: {
					if (minVersion == null) {
						minVersion = new ClientVersion();
					}
					input.ReadMessage(minVersion);
					break;
				}
				case 52: {
					// Strings for field 52 are appended in the order they are decoded.
					FieldCodec.ReadInto(input, battleModeIdsWithReplaysMeta, v1 => {
						battleModeIdsWithReplays.Add(v1);
					});
					break;
				}
				case 53: {
					maxNameSize = input.ReadInt32();
					break;
				}
				case 54: {
					if (battleModeRotationConfig == null) {
						battleModeRotationConfig = new BattleModeRotationConfig();
					}
					input.ReadMessage(battleModeRotationConfig);
					break;
				}
				case 55: {
					if (privateBattleRoomsConfig == null) {
						privateBattleRoomsConfig = new PrivateBattleRoomsConfig();
					}
					input.ReadMessage(privateBattleRoomsConfig);
					break;
				}
				case 56: {
					if (leaderboardStorageConfig == null) {
						leaderboardStorageConfig = new LeaderboardStorageConfig();
					}
					// Like the other nested cases, field 56 merges into an existing
					// LeaderboardStorageConfig when one is present.
					input.ReadMessage(leaderboardStorageConfig);
					break;
				}
				}
			}
		}
	}
}
