// Stand-in for Unity IAP (UnityEngine.Purchasing): UnityPurchasing, the store behind it and its
// products. There is no store on this machine: initialising fails with PurchasingUnavailable, and
// a purchase of a product that no test approved fails with PurchasingUnavailable. Only a test's own
// call to ApprovePurchaseForTest opens the store and lets that one purchase hand its receipt to the
// listener's ProcessPurchase.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        // Receipts a test approved, by product id; nothing but a test's own call fills this.
        private static readonly Dictionary<string, KeyValuePair<string, string>> approvedPurchases =
            new Dictionary<string, KeyValuePair<string, string>>();

        // An approval is the test's own: the next test's world starts without it.
        static UnityPurchasing()
        {
            PlayerLoop.OnResetWorld += approvedPurchases.Clear;
        }

        /// <summary>
        /// Test hook: the store initialises from now on, and the next purchase of productId
        /// succeeds, handing over the given transaction id and receipt.
        /// </summary>
        public static void ApprovePurchaseForTest(string productId, string transactionId, string receipt)
        {
            approvedPurchases[productId] = new KeyValuePair<string, string>(transactionId, receipt);
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (approvedPurchases.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            listener.OnInitialized(new StoreController(listener, builder.products), new ExtensionProvider());
        }

        internal static bool TakeApprovedPurchase(string productId, out KeyValuePair<string, string> purchase)
        {
            if (approvedPurchases.TryGetValue(productId, out purchase))
            {
                approvedPurchases.Remove(productId);
                return true;
            }
            return false;
        }
    }

    internal class StoreController : IStoreController
    {
        private readonly IStoreListener listener;
        private readonly ProductCollection productCollection;

        public StoreController(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            var list = new List<Product>();
            foreach (var definition in definitions)
            {
                list.Add(new Product(definition));
            }
            productCollection = new ProductCollection(list);
        }

        public ProductCollection products
        {
            get { return productCollection; }
        }

        public void InitiatePurchase(Product product)
        {
            KeyValuePair<string, string> purchase;
            if (!UnityPurchasing.TakeApprovedPurchase(product.definition.id, out purchase))
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
                return;
            }
            product.transactionID = purchase.Key;
            product.receipt = purchase.Value;
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        // No store keeps a pending purchase to deliver again: there is nothing to confirm.
        public void ConfirmPendingPurchase(Product product)
        {
        }
    }

    internal class ExtensionProvider : IExtensionProvider
    {
        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(IStoreExtension)new AppleExtensions();
        }
    }

    internal class AppleExtensions : IAppleExtensions
    {
        // No store to restore from: the restore reports failure.
        public void RestoreTransactions(System.Action<bool> callback)
        {
            callback(false);
        }
    }
}
