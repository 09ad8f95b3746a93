using UnityEngine;

public class rotatingObstacle : MonoBehaviour {
	
	private float speed;
	public float speedMax = 40.0f;
	public float speedMin = -40.0f;
	
	// Use this for initialization
	void Start () {
		
		// determine rotation speed
		speed = Random.Range(speedMin, speedMax);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rotate
		transform.Rotate(Vector3.forward, Time.deltaTime*speed);
		
	}
}
