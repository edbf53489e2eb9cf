/*
 * Runs on a child of the player and marks it grounded when its trigger meets a Platform-tagged
 * object or an object named Ground. On a platform it also records the platform and this object's x
 * offset from it on PlayerControlls. It then lifts the camera's lower y limit to the camera's
 * current height and zeroes the player's vertical velocity.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour 
{
	public GameObject levelManager;
	
	
	void Start ()
	{ 
		levelManager = GameObject.Find ("LevelManager");
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.CompareTag("Platform"))
		{
			transform.parent.GetComponent<PlayerControlls>().grounded = true;
			transform.parent.GetComponent<PlayerControlls>().activePlatform = coll.gameObject;
			transform.parent.GetComponent<PlayerControlls>().deltaX = transform.position.x - transform.parent.GetComponent<PlayerControlls>().activePlatform.transform.position.x;
			
			Camera.main.GetComponent<CameraTrackPlayer>().minXAndY.y = Camera.main.transform.position.y;
			
			Vector2 velocity = transform.parent.gameObject.rigidbody2D.velocity;
			velocity.y = 0;
			transform.parent.gameObject.rigidbody2D.velocity = velocity;
		}
		if(coll.gameObject.name == "Ground")
		{
			transform.parent.GetComponent<PlayerControlls>().grounded = true;
		}
	}
}
