/*
 * Boots the program, drives it with time steps and click commands, and checks which scene is up,
 * what the menu shows and what the services print, in order.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void LogoStartsTheMusicAndFadesToTheMenuOnce() {
		Program.Boot();
		// At 3 seconds the logo is still up and the music has started; one second later the menu
		// is loaded under a panel still nearly opaque (alpha over 0.8).
		Wait(3.0f);
		Assert.Equal("logo", Engine.scene);
		Assert.Contains("AudioController.PlayMusic: gamemusic", Printed());
		Wait(1.0f);
		Assert.Equal("menu", Engine.scene);
		GameObject panel = sceneFader.Instance.panel;
		Assert.True(panel.activeSelf && sceneFader.Instance.image.color.a > 0.8f);
		Wait(5.0f);
		Assert.False(panel.activeSelf);
		// The menu scene must be loaded only once during the whole fade.
		Assert.Equal(1, Count(Printed(), "Loaded scene menu"));
	}

	[Fact]
	public void FirstLaunchShowsZeroScoresAndTheAdAfterOneSessionStart() {
		Program.Boot();
		Engine.Quit();
		// Quitting and deleting the saved prefs file makes the next start behave like a first
		// launch.
		File.Delete("PlayerPrefs.txt");
		ToMenu();
		Assert.Equal("0", Shown("best score"));
		Assert.Equal("0", Shown("last score"));
		string printed = Printed();
		Assert.Equal(1, Count(printed, "FuseSDK.PreloadAdForZoneID"));
		Assert.Contains("FuseSDK.ShowAdForZoneID: YOUR_AD_ZONE_ID", printed);
	}

	[Fact]
	public void ButtonsSendTheirEventPlayTheClickAndAct() {
		ToMenu();
		Assert.Contains("PlayGameServices.authenticate", Printed());
		Program.Command("click trophy");
		// Each click prints its analytics event, then the button sound, then its own action, in
		// exactly that order.
		Assert.Equal(Lines("GameAnalytics.NewDesignEvent: button_trophy", "AudioController.Play: button", "PlayGameServices.showAchievements"), Printed());
		Program.Command("click highscore");
		Assert.Equal(Lines("GameAnalytics.NewDesignEvent: button_highScore", "AudioController.Play: button", "PlayGameServices.showLeaderboard: YOUR_LEADERBOARD_ID"), Printed());
		Program.Command("click start");
		Assert.Equal(Lines("GameAnalytics.NewDesignEvent: button_start", "AudioController.Play: button"), Printed());
		Wait(1.0f);
		Assert.Equal("game", Engine.scene);
	}

	[Fact]
	public void CreditsButtonThenBackAndTheSocialPage() {
		ToMenu();
		// The output so far is dropped, so the checks below see only what the clicks print.
		Printed();
		Program.Command("click credits");
		Wait(1.0f);
		Assert.Equal("credits", Engine.scene);
		Assert.StartsWith(Lines("BUTTON PRESSED", "GameAnalytics.NewDesignEvent: button_credits", "AudioController.Play: button"), Printed());
		Program.Command("click twitter");
		Assert.StartsWith("Application.OpenURL: https://", Printed());
		Program.Command("click back");
		Wait(1.0f);
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void StatWithAValueIsSentWithItAndZeroAsAPlainEvent() {
		ToMenu();
		Printed();
		nonGameStuff.Instance.sendStat("stat", 2.5f);
		// A zero value is sent as a plain event with no " = " part.
		nonGameStuff.Instance.sendStat("plain", 0.0f);
		Assert.Equal(Lines("GameAnalytics.NewDesignEvent: stat = 2.5", "GameAnalytics.NewDesignEvent: plain"), Printed());
	}
}
