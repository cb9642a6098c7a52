// Stand-in for the Viidle video ad SDK: no network, so Load makes a video ready at once and Show
// plays it through its events.
using System;

namespace ViidleUnityPlugin.AD
{
    public class ViidleAd
    {
        public enum ViidleAdErrorType { Unknown }

        public static ViidleAd NewInstance(string adUnitId) => new ViidleAd();

        public event Action<ViidleAd> LoadCompleted, ShowVideoFailed, VideoDisplayed, VideoClosed;
        public event Action<ViidleAd, ViidleAdErrorType, string> LoadFailed;
        public event Action<ViidleAd, string, int> RewardCompleted;

        public bool IsReady { get; private set; }

        public void Load()
        {
            IsReady = true;
            LoadCompleted?.Invoke(this);
        }

        public void Show()
        {
            if (!IsReady) { ShowVideoFailed?.Invoke(this); return; }
            IsReady = false;
            VideoDisplayed?.Invoke(this);
            RewardCompleted?.Invoke(this, "coin", 1);
            VideoClosed?.Invoke(this);
        }

        public void StartTestMode() => Show();
    }
}

// MobPowerAdManager imports this namespace; the SDK's types the game uses are in src/.
namespace mobpower
{
    public static class MobPowerSdk { }
}
