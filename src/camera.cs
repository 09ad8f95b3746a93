#define ACHIMFLYINGTHEWRONGWAY_ANDOTHERS

using UnityEngine;

public class camera : MonoBehaviour {

	private float timer;
	private Quaternion rotation;

	public gameManager game;

	private float gravity = -7.81f;
	
	void Start () {
	
		timer = 0 ;
		rotation = Quaternion.Euler(0,0,0);
		Physics2D.gravity = new Vector2(0,gravity);
		
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if(timer > 15) {
		
			timer = 0;

			rotation = Quaternion.Euler(0, 0, Random.Range(-18.0f, 18.0f));
		}

#if ACHIMFLYINGTHEWRONGWAY_ANDOTHERS
		if(!game.bCountdown) {

			transform.rotation = Quaternion.Slerp(transform.rotation,  rotation, Time.deltaTime * 0.2f);

			Physics2D.gravity = transform.rotation * new Vector2(0,gravity);
		}
#endif
	}
}
