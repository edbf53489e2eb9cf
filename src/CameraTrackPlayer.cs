/*
 * Moves the camera toward the tagged Player in FixedUpdate, but only on an axis where the gap
 * exceeds that axis's margin. The result is then clamped between minXAndY and maxXAndY.
 * GroundCheck raises minXAndY.y on each platform landing, so the camera does not scroll back below
 * that height.
 */
using UnityEngine;

public class CameraTrackPlayer : MonoBehaviour {

	public Vector2 maxXAndY;
	public Vector2 minXAndY;

	public float xMargin = 1f;
	public float yMargin = 1f;
	public float xSmooth = 8f;
	public float ySmooth = 8f;
	public Transform player;
	
	public Animator anim;

	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		anim = GameObject.Find ("FadeTranstitionHolder/AnimationHolder").GetComponent<Animator>();
		
		// Starts the scene's fade-in as soon as the camera wakes.
		anim.SetTrigger ("FadeIn");
	}
	
	bool CheckXMargin()
	{
		return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
	}
	
	bool CheckYMargin()
	{
		return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
	}

	void FixedUpdate ()
	{
		if(player != null)
			TrackPlayer();
	}
	
	void TrackPlayer()
    {
        float targetX = transform.position.x;
		float targetY = transform.position.y;
        
		if (CheckXMargin ())
			targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime); 
		
		if (CheckYMargin ())
			targetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
		
		targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
		targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);
		
		transform.position = new Vector3(targetX, targetY, transform.position.z);
    }
}
