/*
 * Declares two purchase callbacks: report a finished purchase result, and ask whether a product id
 * is valid.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <exclude />
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
