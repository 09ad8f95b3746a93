/*
 * Checks gameplay after the countdown by reading the sector, player and camera transforms, the
 * player's oxygen and the printed service calls. Some tests move the player or change template
 * values first. Small helpers list the sectors in x order, measure how fast the front sector
 * scrolls and measure a turn about z in degrees.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest {

	[Fact]
	public void CountdownShowsThreeTwoOneGoThenClears() {
		ToGame();
		Wait(0.5f);
		foreach (string shown in new[] { "3", "2", "1", "GO" }) {
			Assert.Equal(shown, Shown("count down"));
			Assert.NotEqual("", Shown("help"));
			Wait(1.0f);
		}
		Assert.Equal("", Shown("count down"));
		Assert.Equal("", Shown("help"));
	}

	[Fact]
	public void SectorsScrollFasterAndComeBackAheadAsStartSectorsOnlyInTheCountdown() {
		ToGame();
		Wait(3.6f);
		Transform[] sectors = Sectors();
		// Two start sectors sit side by side, 6.51 apart, and the left one is between -6.51 and 0.
		Assert.Equal(new[] { "startSector(Clone)", "startSector(Clone)" }, sectors.Select(s => s.gameObject.name));
		Assert.InRange(sectors[0].position.x, -6.51f, 0.0f);
		Assert.Equal(sectors[0].position.x + 6.51f, sectors[1].position.x, 0.001f);
		Wait(4.0f);
		// After the countdown, the sector coming in ahead is a regular one, not a start sector.
		Assert.StartsWith("sector with", Sectors()[1].gameObject.name);
		float early = Scrolled();
		Wait(15.0f);
		// The distance moved in half a second must grow by more than 0.2 over 15 seconds.
		Assert.True(Scrolled() > early + 0.2f);
	}

	// the world's sectors, from left to right
	static Transform[] Sectors() {
		return GameObject.Find("world").transform.Cast<Transform>().OrderBy(s => s.position.x).ToArray();
	}

	// how far the sector in front moves in half a second
	static float Scrolled() {
		Transform front = Sectors()[1];
		float x = front.position.x;
		Wait(0.5f);
		return x - front.position.x;
	}

	[Fact]
	public void ScoreGrowsAsAWholeNumberAndTheBarFollowsOxygen() {
		ToGame();
		Wait(9.0f);
		// The score is shown as a whole number, with no decimals.
		Assert.Equal("6", Shown("score"));
		// The bar's x scale is oxygen over 100, so 95 oxygen gives 0.95.
		Assert.Equal(Player.oxygen / 100.0f, Player.gameMan.oxygenBar.transform.localScale.x);
		Assert.True(Player.oxygen < 95.0f);
	}

	[Fact]
	public void HeldTouchPushesAlongTheCameraUpAndTheReturnZonePullsBack() {
		ToGame();
		Wait(1.0f);
		Assert.Equal(0.0f, Player.transform.position.y, 0.001f);
		// With the camera turned 30 degrees, a held touch moves the player up and to the left.
		Camera.main.transform.rotation = Quaternion.Euler(0, 0, 30);
		Engine.Touch(true);
		Wait(0.5f);
		Engine.Touch(false);
		Wait(0.05f);
		Assert.True(Player.transform.position.y > 1.0f && Player.transform.position.x < -1.5f);
		foreach (float x in new[] { -2.2f, 1.0f }) {
			MovePlayer(x, 0.0f);
			Wait(0.5f);
			// From either side, -2.2 or 1.0, the player ends up closer to -1.05.
			Assert.True(Math.Abs(Player.transform.position.x + 1.05f) < Math.Abs(x + 1.05f));
		}
		// just right of the zone the pull grows from 0
		MovePlayer(-0.89f, 0.0f);
		Wait(0.5f);
		Assert.Equal(-0.89f, Player.transform.position.x, 0.002f);
	}

	[Fact]
	public void OxygenDrainsAndAPickupAddsTenCappedAndCounted() {
		PlayerPrefs.SetInt("NUM_OXYGEN", 18);
		ToGame();
		Wait(6.0f);
		Assert.InRange(Player.oxygen, 95.6f, 96.0f);
		GameObject pickup = PickUp(50.0f);
		// 50 plus 10 gives 60, less a little drain; later 95 plus 10 must land near 101, not 105.
		Assert.InRange(Player.oxygen, 59.8f, 60.0f);
		Assert.False(pickup.activeSelf);
		string printed = Printed();
		Assert.Contains("AudioController.Play: pickup", printed);
		// The count starts at 18, so this pickup makes 19, and only the next one, the 20th,
		// unlocks the achievement and stores 20.
		Assert.DoesNotContain("ACH_PICKED_OXY_20_TIMES", printed);
		PickUp(95.0f);
		Assert.InRange(Player.oxygen, 100.9f, 101.0f);
		Assert.Contains(Lines("GameAnalytics.NewDesignEvent: ACH_PICKED_OXY_20_TIMES", "PlayGameServices.unlockAchievement: ACHIEVEMENT_ID_04"), Printed());
		Die();
		Assert.Equal(20, PlayerPrefs.GetInt("NUM_OXYGEN"));
	}

	// puts the player, with that oxygen, on the next oxygen pickup that comes near
	static GameObject PickUp(float oxygen) {
		// Trigger circle colliders left of x = 0 are taken to be the pickups.
		CircleCollider2D pickup = Next<CircleCollider2D>(c => c.isTrigger && c.transform.position.x < 0.0f);
		Player.oxygen = oxygen;
		MovePlayer(pickup.transform.position.x, pickup.transform.position.y);
		Wait(0.05f);
		return pickup.gameObject;
	}

	[Fact]
	public void CameraTiltsAfter15SecondsAndGravityTurnsWithIt() {
		ToGame();
		Wait(14.5f);
		// Before the tilt, gravity points straight down at 7.81.
		Assert.Equal(new Vector2(0.0f, -7.81f), Physics2D.gravity);
		Wait(5.0f);
		Vector3 gravity = Camera.main.transform.rotation * new Vector3(0.0f, -7.81f, 0.0f);
		Assert.NotEqual(0.0f, gravity.x);
		// Afterwards, gravity is the camera rotation applied to (0, -7.81). Its sideways part is
		// at most 7.81 times sin 18°, about 2.41.
		Assert.InRange(gravity.x, -7.81f * Math.Sin(Math.PI / 10), 7.81f * Math.Sin(Math.PI / 10));
		Assert.Equal(gravity.x, Physics2D.gravity.x, 0.0001f);
		Assert.Equal(gravity.y, Physics2D.gravity.y, 0.0001f);
	}

	[Fact]
	public void ObstaclesSpinAtTheirSpeedAndTheEnemyMovesLeft() {
		ToGame();
		// The speeds are set on the sector templates, and the obstacle and enemy checked below
		// come from sectors still right of x = 0.
		Child<rotatingObstacle>(Player.gameMan.sectors[0]).speedMin = 30.0f;
		Child<rotatingObstacle>(Player.gameMan.sectors[0]).speedMax = 30.0f;
		Child<enemy01>(Player.gameMan.sectors[1]).moveSpeed = 3.0f;
		Transform spinner = Next<rotatingObstacle>(o => o.transform.parent.position.x > 0.0f).transform;
		Quaternion before = spinner.rotation;
		Wait(1.0f);
		Assert.InRange(Turned(before, spinner.rotation), 29.5f, 30.5f);
		enemy01 enemy = Next<enemy01>(o => o.transform.parent.position.x > 0.0f);
		Quaternion outer = enemy.externalPart.transform.rotation, inner = enemy.internalPart.transform.rotation;
		float x = enemy.transform.position.x - enemy.transform.parent.position.x;
		Wait(1.0f);
		Assert.Equal(x - 3.0f, enemy.transform.position.x - enemy.transform.parent.position.x, 0.01f);
		Assert.InRange(Turned(outer, enemy.externalPart.transform.rotation), 29.5f, 30.5f);
		// In one second the enemy moves 3 units left relative to its sector, while its outer part
		// turns +30 degrees and its inner part -30.
		Assert.InRange(Turned(inner, enemy.internalPart.transform.rotation), -30.5f, -29.5f);
	}

	// the first T among the children of a template
	static T Child<T>(GameObject template) where T : Component {
		return template.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).First(c => c != null);
	}

	// degrees turned about z from one rotation to the other
	static float Turned(Quaternion from, Quaternion to) {
		Quaternion q = Quaternion.Inverse(from) * to;
		// For a turn of a about z, the quaternion is (0, 0, sin(a/2), cos(a/2)), so twice the
		// atan2 gives a. A 30 degree turn gives an atan2 of 15 and returns 30.
		return (float)(2.0 * Math.Atan2(q.z, q.w) * 180.0 / Math.PI);
	}
}
