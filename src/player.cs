using UnityEngine;

/// <summary>
/// Turns a held touch into upward force and pulls the player back into a horizontal zone. It also
/// drains oxygen, detects death and triggers achievements.
/// </summary>
public class player : MonoBehaviour {
	
	// references
	private Rigidbody2D rb;
	
	// control
	private bool bTouchDown;
	
	// game manager
	public gameManager gameMan;
	
	// stuff
	private bool bDead;
	public float force = 25.0f;
	public float returnForce = 0.5f;
	
	// oh no! oxygen and out of bound are a bit vital
	[HideInInspector] public float oxygen;
	private static float returnZoneXmin = -1.2f;
	private static float returnZoneXmax = -0.9f;
	public float oxygenDepletion = 2.0f;
	public float oxygenPerPickup = 10.0f;
	
	// 2D camera for touch
	public Camera cam;
	
	// difficulty ach
	private bool bHasTouched;
	private bool bAlmostDead;
	private bool bAlmostDeadAchSubmitted;
	private bool bAheadAchSubmitted;
	
	private static float deadX = -3.5f;
	private static float aheadX = +2.8f;
	private static float almostDeadX = -3.0f;
	private static float backFromDeadX = -1.5f;
	
	Vector3 bound;

	
	// Use this for initialization
	void Start () {
		
		bTouchDown = false;
		bHasTouched = false;
		
		// get coordinates
		bound = Camera.main.ScreenToWorldPoint(new Vector3(0.0f,0.0f,0.0f));
		// Thresholds follow the left screen edge in world units. With the edge at -3.0, death is
		// at -3.5 and the recovery point at -2.0.
		deadX = bound.x - 0.5f;
		almostDeadX = bound.x;
		backFromDeadX = bound.x + 1.0f;
		
		
		// get references
		rb = GetComponent<Rigidbody2D>();
		
		bDead = false;
		
		// oxygen
		oxygen = 100.0f;
		
		bAlmostDead = false;
		bAlmostDeadAchSubmitted = false;
		bAheadAchSubmitted = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Read in Update because down/up last only one frame and could fall between physics steps.
		// The force is applied in FixedUpdate.
		if (Input.GetMouseButtonDown(0)) 
		{
			bTouchDown = true;
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			bTouchDown = false;
		}
	
	}
	
	// phsyics
	void FixedUpdate () 
	{
		
		if (bDead) 
		{
			return;
		}
		
		// apply a force if button down
		if (bTouchDown) 
		{
			// using upwards touch 3D vector
			Vector2 dirForce = cam.transform.rotation * new Vector2(0.0f, 1.0f);
			rb.AddForce(dirForce * force);
			bHasTouched = true;
		}
		
		
		// return to range
		if (transform.position.x < returnZoneXmin) 
		{
			// Pull grows with distance left of the zone. At x = -2.2 the force is 0.5 × 1.0 = 0.5.
			rb.AddForce(new Vector2(1.0f, 0.0f) * returnForce * (returnZoneXmin - transform.position.x));
		}
		else if (transform.position.x > returnZoneXmax)
		{
			rb.AddForce(new Vector2(-1.0f, 0.0f) * returnForce * (transform.position.x - returnZoneXmax)/2.0f);
		}

		// bDead makes FixedUpdate return early afterwards, so gameOver is called only once.
		if (oxygen < 0.0f || transform.position.x < deadX) 
		{
			bDead = true;
			gameMan.gameOver();
			
			if (oxygen < 0.0f) 
			{
				nonGameStuff.Instance.sendStat("death_by_oxygen");
			}
			else 
			{
				nonGameStuff.Instance.sendStat("death_by_outofbound");
			}
		}
		
		
		
		if (!gameMan.bCountdown) 
		{
			// oxygen depletion
			oxygen -= Time.deltaTime*oxygenDepletion;
			
			// ach
			if (transform.position.x < almostDeadX) 
			{
				bAlmostDead = true;
			}
			
			// Requires having passed the screen edge and then recovering one unit inside it. It is
			// submitted once per run.
			if (transform.position.x > backFromDeadX && bAlmostDead && !bAlmostDeadAchSubmitted) 
			{
				bAlmostDeadAchSubmitted = true;
				AchManager.Instance.survivedFromTheLeft();
			}
			
			if (transform.position.x > aheadX && !bAheadAchSubmitted) 
			{
				bAheadAchSubmitted = true;
				AchManager.Instance.movedAhead();
			}
			
		}
		// not oxygen but don't fall during the countdown
		else if (!bHasTouched) 
		{
			Vector2 dirForce = cam.transform.rotation * new Vector2(0.0f, 1.0f);
			rb.AddForce(dirForce * 0.7f);
		}
		
	}
	
	// pickups
	void OnTriggerEnter2D(Collider2D coll) 
	{
		if (coll.gameObject.tag == "pickup") 
		{
			oxygen += oxygenPerPickup;
			// Oxygen is capped just above the bar's full value of 100.
			if (oxygen > 101.0f) 
			{
				oxygen = 101.0f; // 100 + some stuff like math
			}
			gameMan.pickedUp(coll.transform.position);
			coll.gameObject.SetActive(false);
		}
	}
	
}
