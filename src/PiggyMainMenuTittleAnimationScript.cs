/*
 * On load, starts the jelly animation and the rays' default clip, then switches the rays to their
 * rotation clip.
 */
using UnityEngine;
using System.Collections;

public class PiggyMainMenuTittleAnimationScript : MonoBehaviour {
    public GameObject tittleRays, tittleHappyJelly;
	void Start () {
		StartCoroutine (WaitAndPlaySound (1));
        tittleHappyJelly.animation.Play();
        tittleRays.animation.Play();
        tittleRays.animation.Play("TittleAnimationRotation");
	}

    IEnumerator WaitAndPlaySound(int seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
}
