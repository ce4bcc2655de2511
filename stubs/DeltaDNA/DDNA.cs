// Stand-in for the deltaDNA analytics SDK (DeltaDNA: DDNA, GameEvent, Params, Product). Events and
// their parameters are built as the SDK builds them; RecordEvent accepts them and sends nothing,
// as the SDK does while it has not been started (DDNA.StartSDK is never called).
using System.Collections.Generic;

namespace DeltaDNA
{
    public class Params
    {
        protected readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public Params AddParam(string key, object value)
        {
            parameters[key] = value;
            return this;
        }
    }

    public class Product : Params
    {
        private readonly List<Dictionary<string, object>> virtualCurrencies = new List<Dictionary<string, object>>();
        private readonly List<Dictionary<string, object>> items = new List<Dictionary<string, object>>();

        public Product SetRealCurrency(string type, int amount)
        {
            var realCurrency = new Dictionary<string, object>();
            realCurrency["realCurrencyType"] = type;
            realCurrency["realCurrencyAmount"] = amount;
            parameters["realCurrency"] = realCurrency;
            return this;
        }

        public Product AddVirtualCurrency(string name, string type, int amount)
        {
            var virtualCurrency = new Dictionary<string, object>();
            virtualCurrency["virtualCurrencyName"] = name;
            virtualCurrency["virtualCurrencyType"] = type;
            virtualCurrency["virtualCurrencyAmount"] = amount;
            virtualCurrencies.Add(virtualCurrency);
            parameters["virtualCurrencies"] = virtualCurrencies;
            return this;
        }

        public Product AddItem(string name, string type, int amount)
        {
            var item = new Dictionary<string, object>();
            item["itemName"] = name;
            item["itemType"] = type;
            item["itemAmount"] = amount;
            items.Add(item);
            parameters["items"] = items;
            return this;
        }
    }

    public class GameEvent
    {
        private readonly string name;
        private readonly Params parameters = new Params();

        public GameEvent(string name)
        {
            this.name = name;
        }

        public GameEvent AddParam(string key, object value)
        {
            parameters.AddParam(key, value);
            return this;
        }
    }

    public class DDNA
    {
        private static readonly DDNA instance = new DDNA();

        public static DDNA Instance
        {
            get { return instance; }
        }

        // The SDK was never started: the event is dropped and nothing is sent.
        public void RecordEvent(GameEvent gameEvent)
        {
        }
    }
}
