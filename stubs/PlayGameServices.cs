// Stand-in for the games service's plug-in (Prime31.PlayGameServices): sign-in, achievements and
// leaderboards are not rebuilt; each call prints one line with what it was asked.
using UnityEngine;

namespace Prime31 {

	public static class PlayGameServices {
		public static void authenticate() {
			Debug.Log("PlayGameServices.authenticate");
		}

		public static void unlockAchievement(string achievementId, bool showNotification) {
			Debug.Log("PlayGameServices.unlockAchievement: " + achievementId);
		}

		public static void submitScore(string leaderboardId, int score, string scoreTag) {
			Debug.Log("PlayGameServices.submitScore: " + leaderboardId + " " + score);
		}

		public static void showAchievements() {
			Debug.Log("PlayGameServices.showAchievements");
		}

		public static void showLeaderboard(string leaderboardId) {
			Debug.Log("PlayGameServices.showLeaderboard: " + leaderboardId);
		}
	}
}
