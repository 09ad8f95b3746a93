using UnityEngine;

public class creditsManager : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void goBack() {
		sceneFader.Instance.gotoScene("menu");
	}

	/// <summary>
	/// Wired to the social-page button; opens an external page outside the game.
	/// </summary>
	public void twitterButton() {
		Application.OpenURL("https://twitter.com/welvitrogames");
	}
}
