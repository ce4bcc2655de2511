/*
 * Holds the settings of one world map node and turns them into protobuf wire bytes and back by
 * hand. WriteTo and CalculateSize walk the same fields with the same skip rules, so the size they
 * report matches the bytes they write. ReadFrom maps each field number back to a member. Equality
 * compares every member, GetHashCode XORs the non-default ones, and the copy constructor backs
 * both clone methods. MergeFrom and ReadFrom overwrite single values but append to the lists, so
 * calling either one again on the same instance makes the lists longer.
 */
namespace snake.gameconfig
{
	/// <summary>
	/// Members take wire field numbers 1 to 22 in declaration order. Number 17 is neither written
	/// nor read by a case of its own.
	/// </summary>
	public class WorldMapNode : Google.Protobuf.IMessage<WorldMapNode>, Google.Protobuf.IMessage, System.IEquatable<WorldMapNode>, Google.Protobuf.IDeepCloneable<WorldMapNode>
	{
		public string id;
		public string mapLevelTemplateId;
		public int sortingOrder;
		public string nameTxtId;
		public string battleDescId;
		/// <summary>
		/// Each list starts empty and not null, so WriteTo, CalculateSize, MergeFrom and
		/// GetHashCode call it without a null check.
		/// </summary>
		public System.Collections.Generic.List<string> easyMapLevels = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> hardMapLevels = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> hellMapLevels = new System.Collections.Generic.List<string>();
		public string spriteName;
		public string color;
		public string startTime;
		public string endTime;
		public string prepareTime;
		public int maxCoins;
		public long resetPeriodMins;
		public string battleModeSpriteName;
		/// <summary>
		/// When this equals PvELevel it is not written. A reader that sees no tag 18 keeps whatever
		/// value its own instance already had.
		/// </summary>
		public BattleModeType battleMode;
		public System.Collections.Generic.List<snake.game.model.Currency> rewardsForCollectingMaxCoins = new System.Collections.Generic.List<snake.game.model.Currency>();

		public System.Collections.Generic.List<snake.game.model.Currency> rewardsForExpiry = new System.Collections.Generic.List<snake.game.model.Currency>();
		/// <summary>
		/// Goes over the wire as field 21 with varint encoding, through availableDaysOfWeekMeta.
		/// </summary>
		public System.Collections.Generic.List<int> availableDaysOfWeek = new System.Collections.Generic.List<int> ();
		public string requiredLeague;

		public WorldMapNode()
		{

		}

		/// <summary>
		/// Strings and numbers are copied by plain assignment. The lists go through
		/// protobuf.Cloner: the Currency lists use Clone and the string and int lists use
		/// CloneImmutables.
		/// </summary>
		public WorldMapNode(WorldMapNode other) : this()
		{
			id = other.id;
			mapLevelTemplateId = other.mapLevelTemplateId;
			sortingOrder = other.sortingOrder;
			nameTxtId = other.nameTxtId;
			battleDescId = other.battleDescId;
			easyMapLevels = protobuf.Cloner.CloneImmutables(other.easyMapLevels);
			hardMapLevels = protobuf.Cloner.CloneImmutables(other.hardMapLevels);
			hellMapLevels = protobuf.Cloner.CloneImmutables(other.hellMapLevels);
			spriteName = other.spriteName;
			color = other.color;
			startTime = other.startTime;
			endTime = other.endTime;
			prepareTime = other.prepareTime;
			maxCoins = other.maxCoins;
			resetPeriodMins = other.resetPeriodMins;
			battleModeSpriteName = other.battleModeSpriteName;
			battleMode = other.battleMode;
			rewardsForCollectingMaxCoins = protobuf.Cloner.Clone(other.rewardsForCollectingMaxCoins);
			rewardsForExpiry = protobuf.Cloner.Clone(other.rewardsForExpiry);
			availableDaysOfWeek = protobuf.Cloner.CloneImmutables (other.availableDaysOfWeek);
			requiredLeague = other.requiredLeague;
		}

		/// <summary>
		/// Both Clone and CloneMessage build a new instance through the copy constructor.
		/// </summary>
		public WorldMapNode Clone()
		{
			return new WorldMapNode(this);
		}

		/// <summary>
		/// The three string-list metas share length-delimited wire type and StringMessageCodec and
		/// differ only in field number (6, 7, 8). ReadFrom, WriteTo and CalculateSize all use them.
		/// </summary>
		public static protobuf.FieldMeta<string> easyMapLevelsMeta = new protobuf.FieldMeta<string>(false, 6, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());

		public static protobuf.FieldMeta<string> hardMapLevelsMeta = new protobuf.FieldMeta<string>(false, 7, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());

		public static protobuf.FieldMeta<string> hellMapLevelsMeta = new protobuf.FieldMeta<string>(false, 8, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());

		/// <summary>
		/// The factory lambda makes a fresh Currency for each element that is decoded from field
		/// 19. The metas for 20 and 21 follow the same pattern.
		/// </summary>
		public static protobuf.FieldMeta<game.model.Currency> rewardsForCollectingMaxCoinsMeta = new protobuf.FieldMeta<game.model.Currency>(false, 19, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<game.model.Currency> (() => { return new game.model.Currency(); }));

		public static protobuf.FieldMeta<game.model.Currency> rewardsForExpiryMeta = new protobuf.FieldMeta<game.model.Currency>(false, 20, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<game.model.Currency> (() => { return new game.model.Currency (); }));

		public static protobuf.FieldMeta<int> availableDaysOfWeekMeta = new protobuf.FieldMeta<int>(false, 21, Google.Protobuf.WireFormat.WireType.Varint, new protobuf.Int32MessageCodec());

		public object CloneMessage()
		{
			return new WorldMapNode(this);
		}

		public override bool Equals(object other)
		{
			// The as-cast turns any object that is not a WorldMapNode into null, and the typed
			// overload then returns false.
			return this.Equals(other as WorldMapNode);
		}

		public bool Equals(WorldMapNode other)
		{
			// A null argument is never equal. Comparing an instance with itself returns true
			// before any field is checked.
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			// Checks run in declaration order and stop at the first member that differs.
			if (!protobuf.Comparator.Equals(id, other.id))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(mapLevelTemplateId, other.mapLevelTemplateId))
			{
				return false;
			}
			if (sortingOrder != other.sortingOrder)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(nameTxtId, other.nameTxtId))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(battleDescId, other.battleDescId))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(easyMapLevels, other.easyMapLevels))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(hardMapLevels, other.hardMapLevels))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(hellMapLevels, other.hellMapLevels))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(spriteName, other.spriteName))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(color, other.color))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(startTime, other.startTime))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(endTime, other.endTime))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(prepareTime, other.prepareTime))
			{
				return false;
			}
			if (maxCoins != other.maxCoins)
			{
				return false;
			}
			if (resetPeriodMins != other.resetPeriodMins)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(battleModeSpriteName, other.battleModeSpriteName))
			{
				return false;
			}
			if (battleMode != other.battleMode)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(rewardsForCollectingMaxCoins, other.rewardsForCollectingMaxCoins))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(rewardsForExpiry, other.rewardsForExpiry))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(availableDaysOfWeek, other.availableDaysOfWeek)) {
				return false;
			}
			if (!protobuf.Comparator.Equals(requiredLeague, other.requiredLeague)) {
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// The hash starts at 1 and each included member is XORed in. A string counts only when
			// it is non-null and non-empty, and a number only when it is non-zero.
			int hash = 1;
			if (id != null && id.Length != 0)
			{
				hash ^= id.GetHashCode();
			}
			if (mapLevelTemplateId != null && mapLevelTemplateId.Length != 0)
			{
				hash ^= mapLevelTemplateId.GetHashCode();
			}
			if (sortingOrder != 0)
			{
				hash ^= sortingOrder.GetHashCode();
			}
			if (nameTxtId != null && nameTxtId.Length != 0)
			{
				hash ^= nameTxtId.GetHashCode();
			}
			if (battleDescId != null && battleDescId.Length != 0)
			{
				hash ^= battleDescId.GetHashCode();
			}
			// The list members are always XORed in, each through its own GetHashCode, whether or
			// not they hold items.
			hash ^= easyMapLevels.GetHashCode();
			hash ^= hardMapLevels.GetHashCode();
			hash ^= hellMapLevels.GetHashCode();
			if (spriteName != null && spriteName.Length != 0)
			{
				hash ^= spriteName.GetHashCode();
			}
			if (color != null && color.Length != 0)
			{
				hash ^= color.GetHashCode();
			}
			if (startTime != null && startTime.Length != 0)
			{
				hash ^= startTime.GetHashCode();
			}
			if (endTime != null && endTime.Length != 0)
			{
				hash ^= endTime.GetHashCode();
			}
			if (prepareTime != null && prepareTime.Length != 0)
			{
				hash ^= prepareTime.GetHashCode();
			}
			if (maxCoins != 0)
			{
				hash ^= maxCoins.GetHashCode();
			}
			if (resetPeriodMins != 0L)
			{
				hash ^= resetPeriodMins.GetHashCode();
			}
			if (battleModeSpriteName != null && battleModeSpriteName.Length != 0)
			{
				hash ^= battleModeSpriteName.GetHashCode();
			}
			// PvELevel is the default value and is left out, the same as in WriteTo.
			if (battleMode != BattleModeType.PvELevel)
			{
				hash ^= battleMode.GetHashCode();
			}
			hash ^= rewardsForCollectingMaxCoins.GetHashCode();
			hash ^= rewardsForExpiry.GetHashCode();
			hash ^= availableDaysOfWeek.GetHashCode();
			if (requiredLeague != null && requiredLeague.Length != 0) {
				hash ^= requiredLeague.GetHashCode ();
			}
			return hash;
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// A null string is skipped, but an empty string is still written as its tag plus a
			// zero length. So "" comes back as "" after a round trip, while null is left out and
			// stays at the reader's current value.
			if (id != null)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(id);
			}
			if (mapLevelTemplateId != null)
			{
				output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(mapLevelTemplateId);
			}
			// Numbers are left out only when they are zero. For example, sortingOrder 0 writes
			// nothing, while sortingOrder 5 writes tag byte 0x18 followed by 0x05.
			if (sortingOrder != 0)
			{
				output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32(sortingOrder);
			}
			if (nameTxtId != null)
			{
				output.WriteTag(4, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(nameTxtId);
			}
			if (battleDescId != null)
			{
				output.WriteTag(5, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(battleDescId);
			}
			// Repeated fields are written through FieldCodec with their static metas. The order of
			// writes follows the field numbers, 6 to 8, in between the scalar fields.
			protobuf.FieldCodec.WriteTo(output, easyMapLevelsMeta, easyMapLevels);
			protobuf.FieldCodec.WriteTo(output, hardMapLevelsMeta, hardMapLevels);
			protobuf.FieldCodec.WriteTo(output, hellMapLevelsMeta, hellMapLevels);
			if (spriteName != null)
			{
				output.WriteTag(9, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(spriteName);
			}
			if (color != null)
			{
				output.WriteTag(10, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(color);
			}
			if (startTime != null)
			{
				output.WriteTag(11, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(startTime);
			}
			if (endTime != null)
			{
				output.WriteTag(12, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(endTime);
			}
			if (prepareTime != null)
			{
				output.WriteTag(13, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(prepareTime);
			}
			if (maxCoins != 0)
			{
				output.WriteTag(14, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32(maxCoins);
			}
			if (resetPeriodMins != 0L)
			{
				output.WriteTag(15, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt64(resetPeriodMins);
			}
			if (battleModeSpriteName != null)
			{
				output.WriteTag(16, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(battleModeSpriteName);
			}
			// Tag 18 carries the enum as its integer value. The PvELevel skip here must stay in
			// step with CalculateSize and GetHashCode.
			if (battleMode != BattleModeType.PvELevel)
			{
				output.WriteTag(18, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteEnum((int)battleMode);
			}
			protobuf.FieldCodec.WriteTo(output, rewardsForCollectingMaxCoinsMeta, rewardsForCollectingMaxCoins);
			protobuf.FieldCodec.WriteTo(output, rewardsForExpiryMeta, rewardsForExpiry);
			protobuf.FieldCodec.WriteTo(output, availableDaysOfWeekMeta, availableDaysOfWeek);
			if (requiredLeague != null)
			{
				output.WriteTag(22, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(requiredLeague);
			}
		}

		public int CalculateSize()
		{
			// Every branch here must match a branch in WriteTo, or the size reported would differ
			// from the bytes written.
			int size = 0;
			if (id != null)
			{
				// The leading 1 is the tag. For fields 1 to 15, the value (field << 3) | wiretype
				// stays below 128 and fits in one varint byte. For example, field 1 with a
				// length-delimited wire type gives 0x0A.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(id);
			}
			if (mapLevelTemplateId != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(mapLevelTemplateId);
			}
			if (sortingOrder != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(sortingOrder);
			}
			if (nameTxtId != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(nameTxtId);
			}
			if (battleDescId != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(battleDescId);
			}
			// The lists count their own tags through FieldCodec, so no tag byte is added here.
			size += protobuf.FieldCodec.CalculateSize(easyMapLevelsMeta, easyMapLevels);
			size += protobuf.FieldCodec.CalculateSize(hardMapLevelsMeta, hardMapLevels);
			size += protobuf.FieldCodec.CalculateSize(hellMapLevelsMeta, hellMapLevels);
			if (spriteName != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(spriteName);
			}
			if (color != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(color);
			}
			if (startTime != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(startTime);
			}
			if (endTime != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(endTime);
			}
			if (prepareTime != null)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(prepareTime);
			}
			if (maxCoins != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(maxCoins);
			}
			if (resetPeriodMins != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(resetPeriodMins);
			}
			if (battleModeSpriteName != null)
			{
				// Field 16 and above need a two-byte tag: (16 << 3) | 2 = 130, which is over 127,
				// so the varint takes two bytes. The same holds for fields 18 and 22.
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(battleModeSpriteName);
			}
			if (battleMode != BattleModeType.PvELevel)
			{
				// Like WriteTo, this counts nothing when battleMode is PvELevel.
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int)battleMode);
			}
			size += protobuf.FieldCodec.CalculateSize(rewardsForCollectingMaxCoinsMeta, rewardsForCollectingMaxCoins);
			size += protobuf.FieldCodec.CalculateSize(rewardsForExpiryMeta, rewardsForExpiry);
			size += protobuf.FieldCodec.CalculateSize (availableDaysOfWeekMeta, availableDaysOfWeek);
			if (requiredLeague != null)
			{
				size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(requiredLeague);
			}
			return size;
		}

		public void MergeFrom(WorldMapNode other)
		{
			// A null source leaves this instance unchanged.
			if (other == null)
			{
				return;
			}
			// Every single-valued member is overwritten even when the source holds null or zero,
			// so the source's defaults replace values already set here.
			id = other.id;
			mapLevelTemplateId = other.mapLevelTemplateId;
			sortingOrder = other.sortingOrder;
			nameTxtId = other.nameTxtId;
			battleDescId = other.battleDescId;
			// Lists are appended, not replaced. For example, easyMapLevels ["a"] merged with a
			// source holding ["a","b"] becomes ["a","a","b"].
			easyMapLevels.AddRange(other.easyMapLevels);
			hardMapLevels.AddRange(other.hardMapLevels);
			hellMapLevels.AddRange(other.hellMapLevels);
			spriteName = other.spriteName;
			color = other.color;
			startTime = other.startTime;
			endTime = other.endTime;
			prepareTime = other.prepareTime;
			maxCoins = other.maxCoins;
			resetPeriodMins = other.resetPeriodMins;
			battleModeSpriteName = other.battleModeSpriteName;
			battleMode = other.battleMode;
			rewardsForCollectingMaxCoins.AddRange(other.rewardsForCollectingMaxCoins);
			rewardsForExpiry.AddRange(other.rewardsForExpiry);
			availableDaysOfWeek.AddRange (other.availableDaysOfWeek);
			requiredLeague = other.requiredLeague;
		}

		public void ReadFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop. When a field number
			// repeats, the last value wins for single fields, and each occurrence appends for
			// lists.
			while ((tag = input.ReadTag()) != 0u)
			{
				switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
				{
				// Field numbers without a case, such as 17 or anything above 22, are skipped so
				// that the rest of the stream still parses.
				default:
					input.SkipLastField();
					break;
				case 1:
					id = input.ReadString();
					break;
				case 2:
					mapLevelTemplateId = input.ReadString();
					break;
				case 3:
					sortingOrder = input.ReadInt32();
					break;
				case 4:
					nameTxtId = input.ReadString();
					break;
				case 5:
					battleDescId = input.ReadString();
					break;
				case 6:
					{
						// Each decoded element is handed to the lambda and appended. Reading into
						// a node whose lists already hold items keeps those items first.
						protobuf.FieldCodec.ReadInto(input, easyMapLevelsMeta, v => easyMapLevels.Add(v));
						break;
					}
				case 7:
					{
						protobuf.FieldCodec.ReadInto(input, hardMapLevelsMeta, v => hardMapLevels.Add(v));
						break;
					}
				case 8:
					{
						protobuf.FieldCodec.ReadInto(input, hellMapLevelsMeta, v => hellMapLevels.Add(v));
						break;
					}
				case 9:
					spriteName = input.ReadString();
					break;
				case 10:
					color = input.ReadString();
					break;
				case 11:
					startTime = input.ReadString();
					break;
				case 12:
					endTime = input.ReadString();
					break;
				case 13:
					prepareTime = input.ReadString();
					break;
				case 14:
					maxCoins = input.ReadInt32();
					break;
				case 15:
					resetPeriodMins = input.ReadInt64();
					break;
				case 16:
					battleModeSpriteName = input.ReadString();
					break;
				case 18:
					// The integer read from the stream is cast straight to BattleModeType without
					// checking it against the defined values.
					battleMode = (BattleModeType)input.ReadEnum();
					break;
				case 19:
					{
						protobuf.FieldCodec.ReadInto(input, rewardsForCollectingMaxCoinsMeta, v => rewardsForCollectingMaxCoins.Add(v));
						break;
					}
				case 20:
					{
						protobuf.FieldCodec.ReadInto(input, rewardsForExpiryMeta, v => rewardsForExpiry.Add(v));
						break;
					}
				case 21:
					{
						// Day values are taken as they arrive, with no check on their range or on
						// duplicates.
						protobuf.FieldCodec.ReadInto(input, availableDaysOfWeekMeta, v => availableDaysOfWeek.Add(v));
						break;
					}
				case 22:
					requiredLeague = input.ReadString ();
					break;
				}
			}
		}
	}
}
