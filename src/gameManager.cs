/*
 * Runs an endless side-scroller in three phases: a countdown, then play, where score grows with
 * time and speed rises every frame, then game over. Update handles the current phase and then
 * always calls updateLevel, so the level keeps scrolling during the countdown and after death.
 * updateLevel slides two sector objects left by a shared offset. When the front one has moved a
 * full width off, it is rebuilt behind the other. The player calls gameOver to save and report
 * scores, and calls pickedUp for each oxygen pickup.
 */
using UnityEngine;
using UnityEngine.UI; // REQUIRED FOR UI MANAGEMENT!
using GameAnalyticsSDK;

public class gameManager : MonoBehaviour {
	
	[Header("-- Player --")]
	public player thePlayer;
	
	[Header("-- UI --")]
	// UI
	public Text score;
	public Text helpText;
	public Text countDown;
	private float countdown;
	public GameObject gameOverCanvas;
	public GameObject oxygenBar;
	[HideInInspector] public bool bCountdown;
	private bool bGameOver;
	
	// LEVEL CREATION STUFF
	[Header("-- Level creation --")]
	public GameObject startSector;
	public GameObject[] sectors;
	private GameObject[] curSectors;
	/// <summary>
	/// Score grows at this rate per second, so 10 seconds of play at 1.2 gives 12 points.
	/// </summary>
	public float scoreIncrement = 1.2f; //any other equation OK if consistent (score is used as distance)
	public float sectorWidth = +6.51f; //size of a sector
	private float sectorScroll = 0.0f;
	/// <summary>
	/// Which slot is leftmost; it flips every time a sector is rebuilt, so the two slots leapfrog.
	/// </summary>
	private bool zeroInFront = true; // is sector 0 the one in front
	public ParticleSystem oxygenParticles;
	
	// STATS
	private float totalScore = 0.0f;
	private int bestScore = 0;
	private float gameSpeed;
	private float gameAcceleration;
	
	
	// Use this for initialization
	void Start () {
		
		// Seeds Unity's random generator from the tick count, so the order of random sectors
		// differs between runs.
		Random.seed = System.Environment.TickCount;
		
		// game over canvas hidden
		gameOverCanvas.SetActive(false);
		
		//sectors
		curSectors = new GameObject[2];
		curSectors[0] = (GameObject)Instantiate(startSector);
		curSectors[1] = (GameObject)Instantiate(startSector);
		curSectors[0].transform.parent = GameObject.Find("world").transform;
		curSectors[1].transform.parent = GameObject.Find("world").transform;
		curSectors[0].transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		curSectors[1].transform.position = new Vector3(sectorWidth, 0.0f, 0.0f);
		curSectors[0].SetActive(true);
		curSectors[1].SetActive(true);
		zeroInFront = true;
		
		// positions
		sectorScroll = 0.0f;
		
		// Stats
		totalScore = 0.0f;
		gameSpeed = 2.0f;
		// Added once per frame, not per second, so at 60 frames per second speed grows by about
		// 0.03 each second.
		gameAcceleration = 0.0005f;
		
		// Countdown
		countdown = 3.9f;
		bCountdown = true;
		bGameOver = false;
		
		// Best score
		bestScore = PlayerPrefs.GetInt("bestScore");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (bCountdown) 
		{
			countdown -= Time.deltaTime;
			
			if (countdown < 1.0f)
			{
				countDown.text = "GO";
			} 
			else 
			{
				// The cast truncates, so starting from 3.9 the text shows 3 for 0.9 s, then 2 and
				// 1 for a second each, then GO below 1 until the value drops below 0.
				countDown.text = ((int)countdown).ToString();
			}
			
			if (countdown < 0.0f)
			{
				bCountdown = false;
				countDown.text = string.Empty;
				helpText.text = string.Empty;
			}
		}
		else if (!bGameOver) 
		{
			// score and acceleration
			totalScore += scoreIncrement*Time.deltaTime;
			score.text = ((int)totalScore).ToString();
			gameSpeed += gameAcceleration;
			
			// update oxygen bar
			oxygenBar.transform.localScale = new Vector3(thePlayer.oxygen / 100.0f, 1.0f, 1.0f);
			
		}
		// GO BACK TO MAIN MENU
		else 
		{
			// Only reached after gameOver; releasing the mouse or touch returns to the menu.
			if (Input.GetMouseButtonUp(0))
			{
				AudioController.Play("button");
				sceneFader.Instance.gotoScene("menu");
			}
		}
		
		// now we update the sectors
		updateLevel();
		
	}
	
	// function that updates level scrolling
	void updateLevel() 
	{
		
		// we scroll the level
		sectorScroll -= gameSpeed*Time.deltaTime;
		
		// The front sector sits at the scroll offset and the other sits one sector width to its
		// right.
		if (zeroInFront) 
		{
			
			curSectors[0].transform.position = new Vector3(sectorScroll, curSectors[0].transform.position.y, curSectors[0].transform.position.z);
			curSectors[1].transform.position = new Vector3(sectorScroll+sectorWidth, curSectors[1].transform.position.y, curSectors[1].transform.position.z);
			
			
		} else {
			
			curSectors[1].transform.position = new Vector3(sectorScroll, curSectors[1].transform.position.y, curSectors[1].transform.position.z);
			curSectors[0].transform.position = new Vector3(sectorScroll+sectorWidth, curSectors[0].transform.position.y, curSectors[0].transform.position.z);
			
		}
		
		// generate a new sector
		if (sectorScroll < -sectorWidth) 
		{
			
			// Example with width 6.51: a scroll of -6.6 becomes -0.09, which is where the back
			// sector already stands, so it becomes the front one without jumping.
			sectorScroll += sectorWidth;
			
			if (zeroInFront) 
			{
				// destroy and recreate sector 0
				Destroy(curSectors[0]);
				
				// While counting down only start sectors are built, so the random sector prefabs
				// appear only once play has started.
				if (bCountdown) 
				{
					curSectors[0] = (GameObject)Instantiate(startSector);
				}
				else 
				{
					// The integer Random.Range excludes its upper bound, so any element of sectors
					// can be picked.
					curSectors[0] = (GameObject)Instantiate(sectors[Random.Range(0, sectors.Length)]);
				}
				
				// The new sector goes one width to the right of the surviving sector, which
				// already sits at the updated offset.
				curSectors[0].transform.position = new Vector3(curSectors[1].transform.position.x + sectorWidth, curSectors[1].transform.position.y, curSectors[1].transform.position.z);
				curSectors[0].transform.parent = GameObject.Find("world").transform;
				curSectors[0].SetActive(true);
				
				zeroInFront = false;
				
			}
			else 
			{
				// destroy and recreate sector 1
				Destroy(curSectors[1]);
				
				if (bCountdown) 
				{
					curSectors[1] = (GameObject)Instantiate(startSector);
				}
				else 
				{
					curSectors[1] = (GameObject)Instantiate(sectors[Random.Range(0, sectors.Length)]);
				}
				
				curSectors[1].transform.position = new Vector3(curSectors[0].transform.position.x+sectorWidth, curSectors[0].transform.position.y, curSectors[0].transform.position.z);
				curSectors[1].transform.parent = GameObject.Find("world").transform;
				curSectors[1].SetActive(true);
				
				zeroInFront = true;				
			}
			
			
			
		}
		
	}
	
	public void gameOver() 
	{
		AudioController.Play("gameover");
		gameOverCanvas.SetActive(true);
		bGameOver = true;
		
		// check score
		if ((int)totalScore > bestScore) 
		{
			bestScore = (int)totalScore;
			PlayerPrefs.SetInt("bestScore", (int)totalScore);
			nonGameStuff.Instance.sendScore(bestScore);
		}
		
		// The menu reads this value to show the last score.
		PlayerPrefs.SetInt("lastScore", (int)totalScore);
		PlayerPrefs.Save();
		nonGameStuff.Instance.sendStat("game_over", totalScore);
		
		// achievements
		AchManager.Instance.died((int)totalScore);
		
	}
	
	// oxygen sent as pickup
	public void pickedUp(Vector3 pos) 
	{
		AudioController.Play("pickup");
		AchManager.Instance.pickedUpOxygen();
	}
	
}
