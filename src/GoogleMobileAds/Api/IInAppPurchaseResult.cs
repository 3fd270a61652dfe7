namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// A call to finish the purchase flow once the app determines the purchase validity.
        ///
        /// An example implementation on Android is:
        /// mBillingHelper.ConsumeProduct(productId);
        ///
        /// An example implementation on iOS is:
        /// StoreKitBinding.finishPurchase(mTransactionId);
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the in-app purchase product id.
        /// </summary>
        /// <returns>The in-app purchase product id.</returns>
        string ProductId
        {
            get;
        }
    }
}
