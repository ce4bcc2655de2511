/*
 * Keys the currencies map by each Currency's currencyTemplateId, and describes field 18 as
 * length-delimited Currency messages for FieldCodec.
 */
using Google.Protobuf;
using System.Collections.Generic;
namespace snake.game.model
{
	public partial class PlayerBasicTO : IMessage<PlayerBasicTO> {
		public static string GetcurrenciesItemKey(Currency item) {
			return item.currencyTemplateId;
		}
		public static void SetcurrenciesItemKey(Currency item, string key) {
			item.currencyTemplateId = key;
		}
		/// <summary>
		/// Setting a key on a stored Currency does not move it in the map. This rebuilds the map
		/// under the current ids, and the last of any duplicate ids wins.
		/// </summary>
		public void RefreshcurrenciesMap() {
			var values = this.currencies.Values;
			this.currencies = new System.Collections.Generic.Dictionary<string, Currency>();
			foreach(var value in values)
			{
				this.currencies[value.currencyTemplateId] = value;
			}
		}
		public static protobuf.FieldMeta<Currency> currenciesMeta = new protobuf.FieldMeta<Currency>(false, 18, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<Currency>(() => new Currency()));

	}
}
