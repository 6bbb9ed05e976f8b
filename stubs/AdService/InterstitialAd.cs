// Stand-in for the ad service's interstitial ad: no network; loading and showing are reported.
using UnityEngine;

namespace AdService
{
    public class InterstitialAd
    {
        bool m_loaded;

        public void LoadAd()
        {
            m_loaded = true;
            Engine.Report("ad: interstitial loaded");
        }

        public bool IsLoaded() { return m_loaded; }

        public void Show()
        {
            if (!m_loaded)
                return;
            m_loaded = false;
            Engine.Report("ad: interstitial shown");
        }
    }
}
