using UnityEngine;
using UnityEngine.UI; // REQUIRED FOR UI MANAGEMENT!
using GameAnalyticsSDK;

/// <summary>
/// Shows the saved scores and handles the menu buttons.
/// </summary>
public class menuManager : MonoBehaviour {
	
	// deals with menu
	public Text bestScoreUI;
	public Text lastScoreUI;
	
	// Use this for initialization
	void Start () 
	{
		
		// get scores
		int bestScore = PlayerPrefs.GetInt("bestScore");
		// GetInt returns 0 for a missing key, so on first launch both scores show 0.
		int lastScore = PlayerPrefs.GetInt("lastScore");
		
		bestScoreUI.text = bestScore.ToString();
		lastScoreUI.text = lastScore.ToString();
		
		// show ads
		nonGameStuff.Instance.showAdsMainMenu();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// button press start
	public void startButtonPressed() 
	{
		// Each button logs its analytics event first, then plays the click and acts.
		nonGameStuff.Instance.sendStat("button_start");
		AudioController.Play("button");
		sceneFader.Instance.gotoScene("game");
	}
	
	// button trophy
	public void trophyButtonPressed() 
	{
		nonGameStuff.Instance.sendStat("button_trophy");
		AudioController.Play("button");
		nonGameStuff.Instance.showGCGPAch();
	}
	
	// button highscore
	public void highScoreButtonPressed() 
	{
		nonGameStuff.Instance.sendStat("button_highScore");
		AudioController.Play("button");
		nonGameStuff.Instance.showGCGPHighScore();
	}

	// button credits
	public void creditsButtonPressed() 
	{
		Debug.Log("BUTTON PRESSED");
		nonGameStuff.Instance.sendStat("button_credits");
		AudioController.Play("button");
		// The credits scene is loaded through the fader, like every other scene change.
		sceneFader.Instance.gotoScene("credits");
	}
	
}
