// Stand-in for Chartboost (an ad service): it holds no ads. Each cache or show call raises the
// matching fail event (no ad found) and hasRewardedVideo is false; only a test's own call to
// GiveAd (below) may make an ad available.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {
	public sealed class CBLocation {
		readonly string name;
		CBLocation(string passedName) { name = passedName; }
		public static readonly CBLocation Startup = new CBLocation("Startup");
		public static readonly CBLocation LevelComplete = new CBLocation("Level Complete");
		public static readonly CBLocation IAPStore = new CBLocation("IAP Store");
		public static readonly CBLocation Quit = new CBLocation("Quit");
		public override string ToString() { return name; }
	}

	public enum CBImpressionError { NoAdFound }

	public static class Chartboost {
		static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial, didDisplayInterstitial;
		public static event Action<CBLocation> didCacheRewardedVideo, didDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;

		// for tests only: a rewarded video is cached at that location
		public static void GiveAd(CBLocation location) {
			rewardedVideos.Add(location);
			didCacheRewardedVideo?.Invoke(location);
		}

		public static void cacheInterstitial(CBLocation location) { didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound); }
		public static void showInterstitial(CBLocation location) { didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound); }
		public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Contains(location); }
		public static void cacheRewardedVideo(CBLocation location) {
			if (rewardedVideos.Contains(location)) didCacheRewardedVideo?.Invoke(location);
			else didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
		}
		public static void showRewardedVideo(CBLocation location) {
			if (!rewardedVideos.Remove(location)) {
				didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
				return;
			}
			didDisplayRewardedVideo?.Invoke(location);
			didCompleteRewardedVideo?.Invoke(location, 1);
		}
	}
}
