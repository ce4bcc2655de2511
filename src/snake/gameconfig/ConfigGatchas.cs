/*
 * Defines gacha configuration messages with hand-written protocol buffer serialization. GatchaItem
 * entries sit in GatchaItemPool lists, pools sit in GatchaTemplate, and GatchaWeight pairs a gacha
 * id with a weight. Each type writes only non-zero numbers, true booleans and non-null strings,
 * and CalculateSize uses the same conditions so the two stay in step. Reading loops over tags and
 * skips unknown field numbers. Repeated fields go through static FieldMeta descriptors and
 * FieldCodec, so each descriptor's field number must match the case label in ReadFrom.
 * GatchaTemplate also works out which currency and price a purchase needs and whether the local
 * player can pay it.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

using protobuf;
using snake.game.model;

namespace snake.gameconfig {
	//! selectable loot from the gatcha
	public class GatchaItem : pb::IMessage<GatchaItem> {
		/// <summary>
		/// Zero is treated as unset here and for amount and weightAfterOwn: it is neither written
		/// nor mixed into the hash, and reading a message without the field leaves the current
		/// value.
		/// </summary>
		public int weight;
		public int amount;
		public int weightAfterOwn;

		/// <summary>
		/// These strings are written whenever they are non-null, so an empty string still goes on
		/// the wire, while GetHashCode skips both null and empty.
		/// </summary>
		public string itemCurrencyTemplateId;
		public string itemGatchaId;
		public string itemIcon;

		public GatchaItem() {
		}
		/// <summary>
		/// Copies every field by plain assignment; all fields are ints or immutable strings, so the
		/// copy shares no mutable state with other.
		/// </summary>
		public GatchaItem(GatchaItem other) : this() {
			weight = other.weight;
			amount = other.amount;
			weightAfterOwn = other.weightAfterOwn;
			itemCurrencyTemplateId = other.itemCurrencyTemplateId;
			itemGatchaId = other.itemGatchaId;
			itemIcon = other.itemIcon;
		}
		public GatchaItem Clone() {
			return new GatchaItem(this);
		}
		public object CloneMessage() {
			return new GatchaItem(this);
		}

		/// <summary>
		/// The as cast yields null for null or a different type, and the typed overload reports
		/// that as not equal.
		/// </summary>
		public override bool Equals(object other) {
			return this.Equals(other as GatchaItem);
		}

		public bool Equals(GatchaItem other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (weight != other.weight) return false;
			if (amount != other.amount) return false;
			if (weightAfterOwn != other.weightAfterOwn) return false;
			if (!Comparator.Equals<string>(itemCurrencyTemplateId, other.itemCurrencyTemplateId)) return false;
			if (!Comparator.Equals<string>(itemGatchaId, other.itemGatchaId)) return false;
			if (!Comparator.Equals<string>(itemIcon, other.itemIcon)) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Each field at its default is skipped, following the same presence rule that WriteTo
			// uses for the numeric fields.
			if (weight != 0) hash ^= weight.GetHashCode();
			if (amount != 0) hash ^= amount.GetHashCode();
			if (weightAfterOwn != 0) hash ^= weightAfterOwn.GetHashCode();
			if (itemCurrencyTemplateId != null && itemCurrencyTemplateId.Length != 0) hash ^= itemCurrencyTemplateId.GetHashCode();
			if (itemGatchaId != null && itemGatchaId.Length != 0) hash ^= itemGatchaId.GetHashCode();
			if (itemIcon != null && itemIcon.Length != 0) hash ^= itemIcon.GetHashCode();
			return hash;
		}

		public void WriteTo(pb::CodedOutputStream output) {
			if (weight != 0) {
				// The field numbers 2, 3, 4, 10, 11 and 12 must match the case labels in ReadFrom,
				// or values will not round-trip.
				output.WriteTag(2, pb::WireFormat.WireType.Varint);
				output.WriteInt32(weight);
			}
			if (amount != 0) {
				output.WriteTag(3, pb::WireFormat.WireType.Varint);
				output.WriteInt32(amount);
			}
			if (weightAfterOwn != 0) {
				output.WriteTag(4, pb::WireFormat.WireType.Varint);
				output.WriteInt32(weightAfterOwn);
			}
			if (itemCurrencyTemplateId != null) {
				output.WriteTag(10, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(itemCurrencyTemplateId);
			}
			if (itemGatchaId != null) {
				output.WriteTag(11, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(itemGatchaId);
			}
			if (itemIcon != null) {
				output.WriteTag(12, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(itemIcon);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (weight != 0) {
				// The leading 1 is the tag byte: every field number in this file is below 16, so
				// each tag fits in one varint byte. For example, field 12 length-delimited is (12
				// << 3) | 2 = 98.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(weight);
			}
			if (amount != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(amount);
			}
			if (weightAfterOwn != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(weightAfterOwn);
			}
			if (itemCurrencyTemplateId != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(itemCurrencyTemplateId);
			}
			if (itemGatchaId != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(itemGatchaId);
			}
			if (itemIcon != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(itemIcon);
			}
			return size;
		}

		/// <summary>
		/// Every field is overwritten, even when other holds zero or null, so after the call this
		/// instance holds other's values rather than a field-by-field merge.
		/// </summary>
		public void MergeFrom(GatchaItem other) {
			if (other == null) {
				return;
			}
			weight = other.weight;
			amount = other.amount;
			weightAfterOwn = other.weightAfterOwn;
			itemCurrencyTemplateId = other.itemCurrencyTemplateId;
			itemGatchaId = other.itemGatchaId;
			itemIcon = other.itemIcon;
		}

		public void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop. A field seen twice
			// keeps its last value. Unknown field numbers are passed over with SkipLastField, so
			// input with extra fields still reads.
			while ((tag = input.ReadTag()) != 0) {
				switch (pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 2:
					weight = input.ReadInt32();
					break;
				case 3:
					amount = input.ReadInt32();
					break;
				case 4:
					weightAfterOwn = input.ReadInt32();
					break;
				case 10:
					itemCurrencyTemplateId = input.ReadString();
					break;
				case 11:
					itemGatchaId = input.ReadString();
					break;
				case 12:
					itemIcon = input.ReadString();
					break;
				}
			}
		}

	}

	/// <summary>
	/// A named list of GatchaItem entries. numOfItems is a separately stored field; nothing in this
	/// class derives it from itemPool.Count.
	/// </summary>
	public class GatchaItemPool : pb::IMessage<GatchaItemPool> {
		public string poolName;
		public List<GatchaItem> itemPool = new List<GatchaItem>();
		/// <summary>
		/// Descriptor for the repeated itemPool field: field number 2, length-delimited, with a
		/// codec that builds a fresh GatchaItem for each element read.
		/// </summary>
		static public FieldMeta<GatchaItem> itemPoolMeta = new FieldMeta<GatchaItem>(false, 2, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<GatchaItem>(() => new GatchaItem()));
		public int numOfItems;

		public GatchaItemPool() {
		}
		public GatchaItemPool(GatchaItemPool other) : this() {
			poolName = other.poolName;
			// The list goes through Cloner.Clone, while the scalar fields are assigned directly.
			itemPool = Cloner.Clone<GatchaItem>(other.itemPool);
			numOfItems = other.numOfItems;
		}
		public GatchaItemPool Clone() {
			return new GatchaItemPool(this);
		}
		public object CloneMessage() {
			return new GatchaItemPool(this);
		}

		public override bool Equals(object other) {
			return this.Equals(other as GatchaItemPool);
		}

		public bool Equals(GatchaItemPool other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals<string>(poolName, other.poolName)) return false;
			if (!Comparator.Equals<GatchaItem>(itemPool, other.itemPool)) return false;
			if (numOfItems != other.numOfItems) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (poolName != null && poolName.Length != 0) hash ^= poolName.GetHashCode();
			hash ^= itemPool.GetHashCode();
			if (numOfItems != 0) hash ^= numOfItems.GetHashCode();
			return hash;
		}

		public void WriteTo(pb::CodedOutputStream output) {
			if (poolName != null) {
				output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(poolName);
			}
			// The list is written between fields 1 and 3 through FieldCodec with itemPoolMeta.
			// CalculateSize uses the same descriptor, so the sizes agree.
			FieldCodec.WriteTo<GatchaItem>(output, itemPoolMeta, itemPool);
			if (numOfItems != 0) {
				output.WriteTag(3, pb::WireFormat.WireType.Varint);
				output.WriteInt32(numOfItems);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (poolName != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(poolName);
			}
			size += FieldCodec.CalculateSize<GatchaItem>(itemPoolMeta, itemPool);
			if (numOfItems != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(numOfItems);
			}
			return size;
		}

		public void MergeFrom(GatchaItemPool other) {
			if (other == null) {
				return;
			}
			poolName = other.poolName;
			// The list is appended, not replaced. Merging a pool of 2 items into one of 3 leaves 5
			// items, while poolName and numOfItems take other's values.
			itemPool.AddRange(other.itemPool);
			numOfItems = other.numOfItems;
		}

		public void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1:
					poolName = input.ReadString();
					break;
				case 2: {
						// Each decoded element is appended, so calling ReadFrom on a pool that
						// already holds items adds to them instead of replacing them.
						FieldCodec.ReadInto<GatchaItem>(input, itemPoolMeta, v => this.itemPool.Add(v));
						break;
					}
				case 3:
					numOfItems = input.ReadInt32();
					break;
				}
			}
		}

	}

	//! Gatcha data with items
	public class GatchaTemplate : pb::IMessage<GatchaTemplate> {
		/// <summary>
		/// GetChestInfoId combines this id with a fixed prefix to build a lookup key.
		/// </summary>
		public string gatchaId;
		public List<GatchaItemPool> pools = new List<GatchaItemPool>();
		static public FieldMeta<GatchaItemPool> poolsMeta = new FieldMeta<GatchaItemPool>(false, 2, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<GatchaItemPool>(() => new GatchaItemPool()));
		/// <summary>
		/// Only charged when costCoins is not positive; see requiredCurrencyType.
		/// </summary>
		public int costPremium;

		//Buyable in the shop?
		public bool availableInShop;

		/// <summary>
		/// A positive value makes coins the purchase currency, and costPremium is then ignored by
		/// price, GetRequiredCurrency and CanBeOpened.
		/// </summary>
		public int costCoins;

		//Can be opened once - disappears then
		public bool oneTimeGacha;

		//Defines order in the shop
		public int shopOrder;

		//Time until next free roll
		public int resetTimeMin;

		//free add gatcha
		public bool isCommercialReward;

		public string prefab;
		public string spriteName;

		/// <summary>
		/// These three are kept and serialized as plain strings; nothing in this class parses them.
		/// </summary>
		public string containedHeroXP;
		public string containedSkinPieces;
		public string containedStardust;


		public GatchaTemplate() {
		}
		/// <summary>
		/// pools goes through Cloner.Clone; every other field is a value type or an immutable
		/// string and is assigned directly.
		/// </summary>
		public GatchaTemplate(GatchaTemplate other) : this() {
			gatchaId = other.gatchaId;
			pools = Cloner.Clone(other.pools);
			costPremium = other.costPremium;
			availableInShop = other.availableInShop;
			costCoins = other.costCoins;
			oneTimeGacha = other.oneTimeGacha;
			shopOrder = other.shopOrder;
			resetTimeMin = other.resetTimeMin;
			isCommercialReward = other.isCommercialReward;
			prefab = other.prefab;
			spriteName = other.spriteName;
			containedHeroXP = other.containedHeroXP;
			containedSkinPieces = other.containedSkinPieces;
			containedStardust = other.containedStardust;
		}
		public GatchaTemplate Clone() {
			return new GatchaTemplate(this);
		}
		public object CloneMessage() {
			return new GatchaTemplate(this);
		}

		public override bool Equals(object other) {
			return this.Equals(other as GatchaTemplate);
		}

		public bool Equals(GatchaTemplate other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals<string>(gatchaId, other.gatchaId)) return false;
			if (!Comparator.Equals<GatchaItemPool>(pools, other.pools)) return false;
			if (costPremium != other.costPremium) return false;
			if (availableInShop != other.availableInShop) return false;
			if (costCoins != other.costCoins) return false;
			if (oneTimeGacha != other.oneTimeGacha) return false;
			if (shopOrder != other.shopOrder) return false;
			if (resetTimeMin != other.resetTimeMin) return false;
			if (isCommercialReward != other.isCommercialReward) return false;
			if (!Comparator.Equals<string>(prefab, other.prefab)) return false;
			if (!Comparator.Equals<string>(spriteName, other.spriteName)) return false;
			if (!Comparator.Equals<string>(containedHeroXP, other.containedHeroXP)) return false;
			if (!Comparator.Equals<string>(containedSkinPieces, other.containedSkinPieces)) return false;
			if (!Comparator.Equals<string>(containedStardust, other.containedStardust)) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (gatchaId != null && gatchaId.Length != 0) hash ^= gatchaId.GetHashCode();
			hash ^= pools.GetHashCode();
			if (costPremium != 0) hash ^= costPremium.GetHashCode();
			if (availableInShop) hash ^= availableInShop.GetHashCode();
			if (costCoins != 0) hash ^= costCoins.GetHashCode();
			if (oneTimeGacha) hash ^= oneTimeGacha.GetHashCode();
			if (shopOrder != 0) hash ^= shopOrder.GetHashCode();
			if (resetTimeMin != 0) hash ^= resetTimeMin.GetHashCode();
			if (isCommercialReward) hash ^= isCommercialReward.GetHashCode();
			if (prefab != null && prefab.Length != 0) hash ^= prefab.GetHashCode();
			if (spriteName != null && spriteName.Length != 0) hash ^= spriteName.GetHashCode();
			if (containedHeroXP != null && containedHeroXP.Length != 0) hash ^= containedHeroXP.GetHashCode();
			if (containedSkinPieces != null && containedSkinPieces.Length != 0) hash ^= containedSkinPieces.GetHashCode();
			if (containedStardust != null && containedStardust.Length != 0) hash ^= containedStardust.GetHashCode();
			return hash;
		}

		public void WriteTo(pb::CodedOutputStream output) {
			if (gatchaId != null) {
				output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(gatchaId);
			}
			FieldCodec.WriteTo<GatchaItemPool>(output, poolsMeta, pools);
			if (costPremium != 0) {
				output.WriteTag(3, pb::WireFormat.WireType.Varint);
				output.WriteInt32(costPremium);
			}
			// Booleans are written only when true, as fields 4, 7 and 10. A false value is
			// therefore absent on the wire and reads back as the default.
			if (availableInShop) {
				output.WriteTag(4, pb::WireFormat.WireType.Varint);
				output.WriteBool(availableInShop);
			}
			if (costCoins != 0) {
				output.WriteTag(5, pb::WireFormat.WireType.Varint);
				output.WriteInt32(costCoins);
			}
			if (oneTimeGacha) {
				output.WriteTag(7, pb::WireFormat.WireType.Varint);
				output.WriteBool(oneTimeGacha);
			}
			if (shopOrder != 0) {
				output.WriteTag(8, pb::WireFormat.WireType.Varint);
				output.WriteInt32(shopOrder);
			}
			if (resetTimeMin != 0) {
				output.WriteTag(9, pb::WireFormat.WireType.Varint);
				output.WriteInt32(resetTimeMin);
			}
			if (isCommercialReward) {
				output.WriteTag(10, pb::WireFormat.WireType.Varint);
				output.WriteBool(isCommercialReward);
			}
			if (prefab != null) {
				output.WriteTag(11, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(prefab);
			}
			if (spriteName != null) {
				output.WriteTag(12, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(spriteName);
			}
			if (containedHeroXP != null) {
				output.WriteTag(13, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(containedHeroXP);
			}
			if (containedSkinPieces != null) {
				output.WriteTag(14, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(containedSkinPieces);
			}
			if (containedStardust != null) {
				output.WriteTag(15, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(containedStardust);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (gatchaId != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(gatchaId);
			}
			size += FieldCodec.CalculateSize<GatchaItemPool>(poolsMeta, pools);
			if (costPremium != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(costPremium);
			}
			if (availableInShop) {
				size += 1 + pb::CodedOutputStream.ComputeBoolSize(availableInShop);
			}
			if (costCoins != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(costCoins);
			}
			if (oneTimeGacha) {
				size += 1 + pb::CodedOutputStream.ComputeBoolSize(oneTimeGacha);
			}
			if (shopOrder != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(shopOrder);
			}
			if (resetTimeMin != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(resetTimeMin);
			}
			if (isCommercialReward) {
				size += 1 + pb::CodedOutputStream.ComputeBoolSize(isCommercialReward);
			}
			if (prefab != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(prefab);
			}
			if (spriteName != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(spriteName);
			}
			if (containedHeroXP != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(containedHeroXP);
			}
			if (containedSkinPieces != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(containedSkinPieces);
			}
			if (containedStardust != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(containedStardust);
			}
			return size;
		}

		public void MergeFrom(GatchaTemplate other) {
			if (other == null) {
				return;
			}
			gatchaId = other.gatchaId;
			// pools is appended, while every other field, including false and zero values, is
			// overwritten with other's value.
			pools.AddRange(other.pools);
			costPremium = other.costPremium;
			availableInShop = other.availableInShop;
			costCoins = other.costCoins;
			oneTimeGacha = other.oneTimeGacha;
			shopOrder = other.shopOrder;
			resetTimeMin = other.resetTimeMin;
			isCommercialReward = other.isCommercialReward;
			prefab = other.prefab;
			spriteName = other.spriteName;
			containedHeroXP = other.containedHeroXP;
			containedSkinPieces = other.containedSkinPieces;
			containedStardust = other.containedStardust;
		}

		public void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1:
					gatchaId = input.ReadString();
					break;
				case 2: {
						// Pools are appended as they decode, so reading into a template that
						// already has pools adds to that list.
						FieldCodec.ReadInto<GatchaItemPool>(input, poolsMeta, v => this.pools.Add(v));
						break;
					}
				case 3:
					costPremium = input.ReadInt32();
					break;
				case 4:
					availableInShop = input.ReadBool();
					break;
				case 5:
					costCoins = input.ReadInt32();
					break;
				case 7:
					oneTimeGacha = input.ReadBool();
					break;
				case 8:
					shopOrder = input.ReadInt32();
					break;
				case 9:
					resetTimeMin = input.ReadInt32();
					break;
				case 10:
					isCommercialReward = input.ReadBool();
					break;
				case 11:
					prefab = input.ReadString();
					break;
				case 12:
					spriteName = input.ReadString();
					break;
				case 13:
					containedHeroXP = input.ReadString();
					break;
				case 14:
					containedSkinPieces = input.ReadString();
					break;
				case 15:
					containedStardust = input.ReadString();
					break;
				}
			}
		}

		/// <summary>
		/// Coins apply whenever costCoins &gt; 0, and Premium otherwise, even if costPremium is
		/// also zero. For example, costCoins 100 with costPremium 20 gives Coins.
		/// </summary>
		public CurrencyType requiredCurrencyType {
			get {
				return costCoins > 0 ? CurrencyType.Coins : CurrencyType.Premium;
			}
		}

		/// <summary>
		/// Uses the same test as requiredCurrencyType, so the two always describe one currency. For
		/// example, costCoins 0 with costPremium 50 gives 50, and costCoins -5 also falls through
		/// to costPremium.
		/// </summary>
		public int price {
			get {
				return costCoins > 0 ? costCoins : costPremium;
			}
		}

		/// <summary>
		/// Builds a new Currency on each call with the same coin-or-premium choice, storing the
		/// enum's name from ToString as the template id.
		/// </summary>
		public Currency GetRequiredCurrency() {
			Currency cur = new Currency();
			if(costCoins > 0) {
				cur.currencyTemplateId = CurrencyType.Coins.ToString();
				cur.amount = costCoins;
			} else {
				cur.currencyTemplateId = CurrencyType.Premium.ToString();
				cur.amount = costPremium;
			}
			return cur;
		}

		/// <summary>
		/// Commercial-reward gachas skip the price check and defer to gameLogicHandler. Otherwise
		/// the player's total available amount of the chosen currency is compared with the cost.
		/// </summary>
		public bool CanBeOpened(PlayerBasicService playerBasicService, GameLogicHandler gameLogicHandler, UserProfile localPlayer) {
			if(isCommercialReward) {
				return gameLogicHandler.IsFreeAddGachaAvailable(this, localPlayer);
			}

			if(costCoins > 0) {
				// localPlayer.player.coreInfo is dereferenced on both paid paths, so localPlayer
				// and its player must be non-null there; the commercial path does not touch them.
				int haveCoins = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Coins, null);
				return haveCoins >= costCoins;
			} else {
				// With costPremium 0 the check passes whenever the reported amount is
				// non-negative, for example have 0 >= cost 0.
				int havePremium = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Premium, null);
				return havePremium >= costPremium;
			}
		}

		public string GetChestInfoId() {
			// A null gatchaId concatenates as an empty string, giving only the prefix.
			return "PurchaseGachaInfo_" + gatchaId;
		}
	}

	//! Selectable Gatcha weights
	public class GatchaWeight : pb::IMessage<GatchaWeight> {
		/// <summary>
		/// Zero weight is treated as unset: it is neither written nor hashed, and an absent field
		/// leaves the current value on read.
		/// </summary>
		public string gatchaId;
		public int weight;

		public GatchaWeight() {
		}
		public GatchaWeight(GatchaWeight other) : this() {
			gatchaId = other.gatchaId;
			weight = other.weight;
		}
		public GatchaWeight Clone() {
			return new GatchaWeight(this);
		}
		public object CloneMessage() {
			return new GatchaWeight(this);
		}

		public override bool Equals(object other) {
			return this.Equals(other as GatchaWeight);
		}

		public bool Equals(GatchaWeight other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals<string>(gatchaId, other.gatchaId)) return false;
			if (weight != other.weight) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (gatchaId != null && gatchaId.Length != 0) hash ^= gatchaId.GetHashCode();
			if (weight != 0) hash ^= weight.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Follows the same presence rules as the other messages: the id is written when non-null
		/// and the weight when non-zero.
		/// </summary>
		public void WriteTo(pb::CodedOutputStream output) {
			if (gatchaId != null) {
				output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
				output.WriteString(gatchaId);
			}
			if (weight != 0) {
				output.WriteTag(2, pb::WireFormat.WireType.Varint);
				output.WriteInt32(weight);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (gatchaId != null) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(gatchaId);
			}
			if (weight != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(weight);
			}
			return size;
		}

		/// <summary>
		/// Both fields are overwritten with other's values, including a null id or zero weight.
		/// </summary>
		public void MergeFrom(GatchaWeight other) {
			if (other == null) {
				return;
			}
			gatchaId = other.gatchaId;
			weight = other.weight;
		}

		/// <summary>
		/// Field 1 is the id and field 2 the weight; any other field number is skipped.
		/// </summary>
		public void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1:
					gatchaId = input.ReadString();
					break;
				case 2:
					weight = input.ReadInt32();
					break;
				}
			}
		}

	}

}
