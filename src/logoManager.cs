using UnityEngine;

/// <summary>
/// Starts the music and holds the logo for timeInLogo seconds before fading to the menu.
/// </summary>
public class logoManager : MonoBehaviour {
	
	// stuff
	private float timer;
	public float timeInLogo = 3.0f;
	
	// Use this for initialization
	void Start () {
		
		timer = 0.0f;
		
		// game music
		AudioController.PlayMusic("gamemusic");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		timer += Time.deltaTime;
		
		if (timer > timeInLogo) 
		{
			sceneFader.Instance.gotoScene("menu");
		}

		
	}
	
}
