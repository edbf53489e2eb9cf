/*
 * Lets other code start the title's scale loop clip on this object.
 */
using UnityEngine;

public class MainMenuTittleAnimationController : MonoBehaviour {
	public void TriggerAnimation2(){
		this.gameObject.animation.Play("MainMenuTittleScaleLoop");
    }
}
