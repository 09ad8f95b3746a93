// Does the engine's part, and no more: builds each scene that the scripts load out of blank placeholders
// (no art), wires the scripts' public fields as a scene would, hands the scenes to the engine stand-in,
// loads "logo" first and plays frames from the commands read on standard input, one a line.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main() {
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
		}
		Engine.Quit();
	}

	/// <summary>
	/// Hands the scenes to the engine and loads the first one, as the build settings would.
	/// </summary>
	public static void Boot() {
		Engine.scenes["logo"] = Logo;
		Engine.scenes["menu"] = Menu;
		Engine.scenes["credits"] = Credits;
		Engine.scenes["game"] = Game;
		Engine.Load("logo");
	}

	/// <summary>
	/// wait SECONDS, down, up, click BUTTON or show.
	/// </summary>
	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 0) {
			return;
		}
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds) && seconds >= 0) {
			Engine.Run(seconds);
		} else if (line.Trim() == "down" || line.Trim() == "up") {
			Engine.Touch(words[0] == "down");
		} else if (words[0] == "click" && words.Length == 2) {
			Click(words[1]);
		} else if (line.Trim() == "show") {
			Show();
		} else {
			Console.WriteLine("Unknown command: " + line + " (wait SECONDS, down, up, click BUTTON, show)");
		}
	}

	// the buttons of the current scene, wired as the scene's buttons would be
	static void Click(string button) {
		menuManager menu = UnityEngine.Object.FindObjectOfType<menuManager>();
		creditsManager credits = UnityEngine.Object.FindObjectOfType<creditsManager>();
		switch (Engine.scene + " " + button) {
			case "menu start": menu.startButtonPressed(); break;
			case "menu trophy": menu.trophyButtonPressed(); break;
			case "menu highscore": menu.highScoreButtonPressed(); break;
			case "menu credits": menu.creditsButtonPressed(); break;
			case "credits back": credits.goBack(); break;
			case "credits twitter": credits.twitterButton(); break;
			default: Console.WriteLine("No button " + button + " in the " + Engine.scene + " scene"); break;
		}
	}

	static void Show() {
		Image fade = sceneFader.Instance.image;
		Console.WriteLine("scene " + Engine.scene + ", fade " + (fade.gameObject.activeSelf ? fade.color.a.ToString("0.00") : "hidden"));
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) {
			Console.WriteLine("  " + t.gameObject.name + ": " + t.text);
		}
		player p = UnityEngine.Object.FindObjectOfType<player>();
		if (p != null) {
			Console.WriteLine("  player at " + At(p.transform.position) + ", oxygen " + p.oxygen.ToString("0.0") + ", oxygen bar "
				+ p.gameMan.oxygenBar.transform.localScale.x.ToString("0.00") + ", game over " + (p.gameMan.gameOverCanvas.activeSelf ? "shown" : "hidden"));
			Console.WriteLine("  camera tilt " + Turned(p.cam.transform) + ", gravity " + At(Physics2D.gravity));
			foreach (rotatingObstacle o in UnityEngine.Object.FindObjectsOfType<rotatingObstacle>()) {
				Console.WriteLine("  rotating obstacle at " + At(o.transform.position) + ", turned " + Turned(o.transform));
			}
			foreach (enemy01 e in UnityEngine.Object.FindObjectsOfType<enemy01>()) {
				Console.WriteLine("  enemy at " + At(e.transform.position) + ", parts turned " + Turned(e.externalPart.transform) + " and " + Turned(e.internalPart.transform));
			}
		}
	}

	static string At(Vector3 position) {
		return "(" + position.x.ToString("0.00") + ", " + position.y.ToString("0.00") + ")";
	}

	// degrees about z, from -180 to 180
	static string Turned(Transform t) {
		return Math.IEEERemainder(2.0 * Math.Atan2(t.rotation.z, t.rotation.w) * 180.0 / Math.PI, 360.0).ToString("0.0");
	}

	static GameObject Make(string name, Transform parent, float x, float y) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, 0.0f);
		return g;
	}

	static Text Label(string name, string text) {
		Text label = new GameObject(name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	// logoManager first, so that it asks the fader for the menu before the fader loads it
	static void Logo() {
		new GameObject("logo").AddComponent<logoManager>();
		sceneFader fader = new GameObject("fader").AddComponent<sceneFader>();
		fader.panel = Make("panel", fader.transform, 0.0f, 0.0f);
		fader.image = fader.panel.AddComponent<Image>();
		new GameObject("nonGameStuff").AddComponent<nonGameStuff>();
		new GameObject("AchManager").AddComponent<AchManager>();
		new GameObject("FuseSDK").AddComponent<FuseSDK>();
	}

	static void Menu() {
		menuManager menu = new GameObject("menu").AddComponent<menuManager>();
		menu.bestScoreUI = Label("best score", "");
		menu.lastScoreUI = Label("last score", "");
	}

	static void Credits() {
		new GameObject("credits").AddComponent<creditsManager>();
	}

	static void Game() {
		new GameObject("world");
		GameObject view = new GameObject("main camera");
		Camera cam = view.AddComponent<Camera>();
		GameObject body = Make("player", null, -1.0f, 0.0f);
		// With a mass of 1, the countdown's push of 0.7 balances camera.cs's gravity of 7.81.
		body.AddComponent<Rigidbody2D>().gravityScale = 0.7f / 7.81f;
		body.AddComponent<CircleCollider2D>().radius = 0.3f;
		player thePlayer = body.AddComponent<player>();
		gameManager game = new GameObject("gameManager").AddComponent<gameManager>();
		view.AddComponent<camera>().game = game;
		thePlayer.gameMan = game;
		thePlayer.cam = cam;
		game.thePlayer = thePlayer;
		game.score = Label("score", "0");
		game.helpText = Label("help", "Hold to fly up");
		game.countDown = Label("count down", "");
		game.gameOverCanvas = new GameObject("game over");
		game.oxygenBar = new GameObject("oxygen bar");
		game.oxygenParticles = new GameObject("oxygen particles").AddComponent<ParticleSystem>();
		game.startSector = Make("startSector", null, 0.0f, 0.0f);
		game.startSector.SetActive(false);
		GameObject rotating = Sector("sector with a rotating obstacle", game.sectorWidth);
		Make("rotating obstacle", rotating.transform, 1.5f, 2.0f).AddComponent<rotatingObstacle>();
		GameObject withEnemy = Sector("sector with an enemy", game.sectorWidth);
		enemy01 enemy = Make("enemy", withEnemy.transform, 4.5f, -2.0f).AddComponent<enemy01>();
		enemy.externalPart = Make("external part", enemy.transform, 4.5f, -2.0f);
		enemy.internalPart = Make("internal part", enemy.transform, 4.5f, -2.0f);
		enemy.moveSpeed = 1.0f;
		game.sectors = new GameObject[] { rotating, withEnemy };
	}

	// an inactive sector template, with an oxygen pickup at the player's starting height
	static GameObject Sector(string name, float width) {
		GameObject sector = Make(name, null, 0.0f, 0.0f);
		sector.SetActive(false);
		GameObject pickup = Make("oxygen", sector.transform, width / 2.0f, 0.0f);
		pickup.tag = "pickup";
		CircleCollider2D trigger = pickup.AddComponent<CircleCollider2D>();
		trigger.isTrigger = true;
		trigger.radius = 0.3f;
		return sector;
	}
}
