using System.IO;
using UnityEngine;
using Xunit;

public class DeathTests : GameTest {

	[Fact]
	public void DeathEndsTheRunOnceSavesAndReportsThenOnlyAReleaseGoesToTheMenu() {
		// With the file gone, the saved text read below holds only what this run writes.
		File.Delete("PlayerPrefs.txt");
		PlayerPrefs.SetInt("bestScore", 2);
		ToGame();
		Wait(7.0f);
		Engine.Touch(true);
		Wait(0.1f);
		Engine.Touch(false);
		Wait(1.0f);
		Assert.Equal("game", Engine.scene);
		Die();
		Wait(1.0f);
		string score = Shown("score"), printed = Printed(), saved = File.ReadAllText("PlayerPrefs.txt");
		Assert.True(Player.gameMan.gameOverCanvas.activeSelf);
		Assert.Equal(1, Count(printed, "AudioController.Play: gameover"));
		Assert.Contains("PlayGameServices.submitScore: YOUR_LEADERBOARD_ID " + score, printed);
		Assert.Contains("GameAnalytics.NewDesignEvent: game_over = " + score, printed);
		Assert.Contains("GameAnalytics.NewDesignEvent: death_by_outofbound", printed);
		Assert.Contains("bestScore=" + score, saved);
		Assert.Contains("lastScore=" + score, saved);
		Engine.Touch(true);
		Wait(0.1f);
		Engine.Touch(false);
		Wait(1.0f);
		Assert.Equal("menu", Engine.scene);
		// Quitting saves the prefs and removes every object, so booting again reads the menu's
		// scores back from the file.
		Engine.Quit();
		ToMenu();
		Assert.Equal(score, Shown("best score"));
		Assert.Equal(score, Shown("last score"));
	}

	[Fact]
	public void UnbeatenBestIsKeptAndAnOxygenDeathIsReported() {
		PlayerPrefs.SetInt("bestScore", 1000);
		ToGame();
		Wait(6.0f);
		// The test expects a negative oxygen to end the run within 0.05 s, three frames at 60 a
		// second.
		Player.oxygen = -1.0f;
		Wait(0.05f);
		string printed = Printed();
		Assert.DoesNotContain("submitScore", printed);
		Assert.Contains("GameAnalytics.NewDesignEvent: death_by_oxygen", printed);
		Assert.Equal(1000, PlayerPrefs.GetInt("bestScore"));
		Assert.Equal(int.Parse(Shown("score")), PlayerPrefs.GetInt("lastScore"));
	}

	[Fact]
	public void DeathAchievementUnlocksAtItsTargetWithTheCounterKeptAcrossRuns() {
		// With 18 saved, the first run's death makes 19, and only the second run's death reaches
		// 20.
		PlayerPrefs.SetInt("NUM_DEATHS", 18);
		ToGame();
		Die();
		Assert.DoesNotContain("ACH_DIED_20_TIMES", Printed());
		Engine.Quit();
		ToGame();
		Die();
		Assert.Contains(Lines("GameAnalytics.NewDesignEvent: ACH_DIED_20_TIMES", "PlayGameServices.unlockAchievement: ACHIEVEMENT_ID_01"), Printed());
	}

	[Fact]
	public void FlyingAheadAndBackFromTheLeftUnlockOnceARunAndAScoreOverTenItsOwn() {
		ToGame();
		Wait(5.0f);
		for (int run = 0; run < 2; run++) {
			MovePlayer(3.0f, 0.0f);
			Wait(0.1f);
			MovePlayer(-3.2f, 0.0f);
			Wait(2.5f);
		}
		// The 5 s wait, two passes of 2.6 s and this 5 s wait add up to 15.2 s, past ten seconds
		// but under twenty.
		Wait(5.0f);
		Die();
		string printed = Printed();
		Assert.Equal(1, Count(printed, "ACH_FLY_AHEAD"));
		Assert.Equal(1, Count(printed, "ACH_FLY_BACK"));
		Assert.Contains(Lines("GameAnalytics.NewDesignEvent: ACH_SURVIVE_10_SECS", "PlayGameServices.unlockAchievement: ACHIEVEMENT_ID_07"), printed);
		Assert.DoesNotContain("ACH_SURVIVE_20_SECS", printed);
	}
}
