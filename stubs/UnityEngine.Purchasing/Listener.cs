// Stand-in for Unity IAP (UnityEngine.Purchasing): the listener and store interfaces and the
// result and reason enums that Purchaser uses.
using System;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    /// <summary>
    /// Unity IAP also has NoProductsAvailable and AppNotKnown; this stub has only
    /// PurchasingUnavailable.
    /// </summary>
    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    /// <summary>
    /// Unity IAP has more reasons, such as UserCancelled; this stub has only one.
    /// </summary>
    public enum PurchaseFailureReason
    {
        PurchasingUnavailable
    }

    public class PurchaseEventArgs
    {
        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }
}
