/*
 * Spawns the next background tile above the current ones when a "GroundCheck" object leaves this
 * trigger, then trims older tiles. LevelManager.backgroundPosY is shared state: each spawn uses it
 * as the new tile's height and then raises it by 86.1.
 */
using UnityEngine;

public class BackgroundChanger : MonoBehaviour {
	
	public GameObject background;
	private GameObject instance;
	
	public bool backgroundCreated;
	private GameObject[] instances;
	
	// Use this for initialization
	void Start () {
		backgroundCreated = false;
	}
	
	void OnTriggerExit2D(Collider2D coll)
	{
		if(!backgroundCreated && (coll.gameObject.tag.Equals("GroundCheck")))
		{
			instance = Instantiate(background, new Vector3(background.transform.position.x, LevelManager.backgroundPosY, background.transform.position.z), background.transform.rotation) as GameObject;
			
			LevelManager.backgroundPosY += 86.1f;
			
			instances = GameObject.FindGameObjectsWithTag("Background");
			
				// With more than three objects tagged Background, every one except the last two in
				// the returned array is destroyed; for example, five tiles lose indices 0 to 2.
				for(int i = 0; i < instances.Length-2; i++)
				{
					if(instances.Length > 3 && instances[i].gameObject.tag.Equals("Background"))
					{
						Destroy(instances[i]);
					}
				}
			
			// This only runs while the flag is false, so it always ends true, and each changer
			// spawns at most one tile.
			backgroundCreated = !backgroundCreated;
		}
	}

}
