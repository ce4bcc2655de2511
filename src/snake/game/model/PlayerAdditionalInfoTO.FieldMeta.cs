/*
 * Supplies the static wire descriptors that FieldCodec uses for the repeated fields of
 * PlayerAdditionalInfoTO, one for each of field numbers 2 to 6, 8 and 9. It also holds the key
 * rules for the bundles dictionary, which is keyed by each BundleInfoTO's iapId.
 */
using Google.Protobuf;
using System.Collections.Generic;
namespace snake.game.model
{
	public partial class PlayerAdditionalInfoTO : IMessage<PlayerAdditionalInfoTO> {
		public static string GetbundlesItemKey(BundleInfoTO item) {
			return item.iapId;
		}
		/// <summary>
		/// Changing the iapId of an item already stored in bundles leaves it under its old key
		/// until RefreshbundlesMap runs.
		/// </summary>
		public static void SetbundlesItemKey(BundleInfoTO item, string key) {
			item.iapId = key;
		}
		public void RefreshbundlesMap() {
			var values = this.bundles.Values;
			// values still views the old dictionary, which this reassignment does not touch, so
			// the loop can read from it while filling the new one.
			this.bundles = new System.Collections.Generic.Dictionary<string, BundleInfoTO>();
			foreach(var value in values)
			{
				// Indexer assignment lets a later bundle with the same iapId replace an earlier
				// one instead of throwing, unlike the Add used when reading. A null iapId still
				// throws.
				this.bundles[value.iapId] = value;
			}
		}
		public static protobuf.FieldMeta<string> unlockedIconIdsMeta = new protobuf.FieldMeta<string>(false, 2, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
		public static protobuf.FieldMeta<string> openedOneTimeGatchasMeta = new protobuf.FieldMeta<string>(false, 3, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
		public static protobuf.FieldMeta<BoostedCurrentyTO> currencyBoostsMeta = new protobuf.FieldMeta<BoostedCurrentyTO>(false, 4, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<BoostedCurrentyTO>(() => new BoostedCurrentyTO()));
		public static protobuf.FieldMeta<FreeGachaTO> freeGachasMeta = new protobuf.FieldMeta<FreeGachaTO>(false, 5, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<FreeGachaTO>(() => new FreeGachaTO()));
		/// <summary>
		/// Stages travel as varints. The codec casts each enum to int to write it and casts the int
		/// back to read it.
		/// </summary>
		public static protobuf.FieldMeta<snake.model.tutorial.PassiveTutorialStage> completedPassiveTutorialStagesMeta = new protobuf.FieldMeta<snake.model.tutorial.PassiveTutorialStage>(false, 6, Google.Protobuf.WireFormat.WireType.Varint, new protobuf.EnumMessageCodec<snake.model.tutorial.PassiveTutorialStage>((e) => (int)e, (v) => (snake.model.tutorial.PassiveTutorialStage)v));
		public static protobuf.FieldMeta<string> unlockedAllianceBadgeIconIdsMeta = new protobuf.FieldMeta<string>(false, 8, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
		public static protobuf.FieldMeta<BundleInfoTO> bundlesMeta = new protobuf.FieldMeta<BundleInfoTO>(false, 9, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<BundleInfoTO>(() => new BundleInfoTO()));

	}
}
