// Stand-in for the mobile ads plug-in: an interstitial that loads at once (unless offline is set)
// and, shown, prints its ad unit and closes at once. It shows no real ad.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    public class InterstitialAd
    {
        // Set by a test to play a device without a network: no ad loads.
        public static bool offline;

        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdClosing;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !offline;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("ad " + adUnitId);
            loaded = false;
            AdClosing?.Invoke(this, EventArgs.Empty);
        }
    }
}
