using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine stand-in is static, as the engine is
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start command does, from the example's scenes, and quits at the end so that
/// the next test starts clean. The prefs file outlives a run: a test first sets the prefs it reads.
/// </summary>
public abstract class GameTest : IDisposable {
	private readonly StringWriter output = new StringWriter();

	protected GameTest() {
		Console.SetOut(output);
	}

	public void Dispose() {
		Engine.Quit();
	}

	protected static void Wait(float seconds) {
		Engine.Run(seconds);
	}

	// what the stand-ins printed since the last call
	protected string Printed() {
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static string Lines(params string[] lines) {
		return string.Concat(lines.Select(line => line + Environment.NewLine));
	}

	protected static int Count(string text, string part) {
		return text.Split(part).Length - 1;
	}

	protected static void ToMenu() {
		Program.Boot();
		Wait(5.0f);
	}

	// from the menu's start button to the first frame of the game scene
	protected static void ToGame() {
		ToMenu();
		Program.Command("click start");
		for (int frames = 0; frames < 120 && Engine.scene != "game"; frames++) {
			Wait(0.01f);
		}
	}

	protected static string Shown(string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static player Player {
		get { return UnityEngine.Object.FindObjectOfType<player>(); }
	}

	protected static void MovePlayer(float x, float y) {
		Player.transform.position = new Vector3(x, y, 0.0f);
		Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
	}

	// waits, for a minute at most, for the first active T that fits
	protected static T Next<T>(Func<T, bool> fits) where T : UnityEngine.Object {
		T found = null;
		for (int i = 0; i < 600 && (found = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(fits)) == null; i++) {
			Wait(0.1f);
		}
		return found;
	}

	// past the left screen edge
	protected static void Die() {
		MovePlayer(-4.0f, 0.0f);
		Wait(0.05f);
	}
}
