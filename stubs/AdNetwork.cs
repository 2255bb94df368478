// Stand-in for the ad network's SDK (not the real one): no ad is fetched or shown; an ad counts as
// shown once it is loaded, and a rewarded ad grants its reward as soon as it is shown.
using System;

namespace AdNetwork
{
    public class BannerView
    {
        public bool Visible;
        public BannerView(string adUnitId) { }
        public void Show() => Visible = true;
        public void Hide() => Visible = false;
    }

    public class InterstitialAd
    {
        public bool Loaded;
        public int Shown;
        public InterstitialAd(string adUnitId) { }
        public void Load() => Loaded = true;
        public void Show()
        {
            if (!Loaded) return;
            Loaded = false;
            Shown++;
        }
    }

    public class RewardedAd
    {
        public event Action OnUserEarnedReward;
        public bool Loaded;
        public RewardedAd(string adUnitId) { }
        public void Load() => Loaded = true;
        public void Show()
        {
            if (!Loaded) return;
            Loaded = false;
            OnUserEarnedReward?.Invoke();
        }
    }
}
