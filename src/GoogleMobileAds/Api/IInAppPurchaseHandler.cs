namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A handler that can be implemented to perform in-app purchases checks.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// A callback that will execute once an in-app purchase has finished and there is a
        /// result.
        /// </summary>
        /// <param name="result">The result of the in-app purchase.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Callback to check if a product can be purchased.
        /// </summary>
        /// <param name="sku">The id for an in-app purchase product.</param>
        /// <returns>Returns true if a product can be purchased, otherwise returns false.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Returns your public key to verify the authenticity of purchases through Security.Verify.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey
        {
            get;
        }
    }
}
