// Stand-in for the analytics service's SDK (GameAnalyticsSDK.GameAnalytics), not rebuilt: each event
// prints one line.
using UnityEngine;

namespace GameAnalyticsSDK {

	public static class GameAnalytics {
		public static void NewDesignEvent(string eventName) {
			Debug.Log("GameAnalytics.NewDesignEvent: " + eventName);
		}

		public static void NewDesignEvent(string eventName, float eventValue) {
			Debug.Log("GameAnalytics.NewDesignEvent: " + eventName + " = " + eventValue);
		}
	}
}
