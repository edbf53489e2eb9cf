/*
 * Flips each frame between the forward and the reverse interpolation of x between minimum and
 * maximum.
 */
using UnityEngine;

public class LerpTest : MonoBehaviour {
	
	public float minimum;
	public float maximum = 20.0F;
	public float startTime = 1.0F;
	public bool direction = true;
	
	void Update () {
		
		if(direction)
		{
			// t is (Time.time - startTime) * 0.05, clamped to 0..1 by Lerp: with startTime 1, t is
			// 0.5 at 11 seconds. From 21 seconds on, x alternates between maximum and minimum.
			transform.position = new Vector3(Mathf.Lerp(minimum, maximum, (Time.time - startTime) * 0.05f), 0, 0);
			direction = !direction;
		}
		else
		{
			transform.position = new Vector3(Mathf.Lerp(maximum, minimum, (Time.time - startTime) * 0.05f), 0, 0);
			direction = !direction;
		}
	}
}
