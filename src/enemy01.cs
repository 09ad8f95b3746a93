/*
 * Moves the enemy left along x at moveSpeed units per second while spinning its external and
 * internal parts in opposite directions, scaled by frame time.
 */
using UnityEngine;

public class enemy01 : MonoBehaviour 
{
	public GameObject externalPart;
	public GameObject internalPart;
	public float moveSpeed; 

    
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spin rate is ten times moveSpeed in degrees per second, so a moveSpeed of 3 turns each
		// part 30 degrees per second.
		externalPart.transform.Rotate (Vector3.forward, Time.deltaTime * moveSpeed * 10.0f); 
		internalPart.transform.Rotate (Vector3.forward, -Time.deltaTime * moveSpeed * 10.0f); 
		transform.position = new Vector3 (transform.position.x - Time.deltaTime * moveSpeed, transform.position.y, transform.position.z);
	}

}
