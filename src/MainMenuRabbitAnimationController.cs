/*
 * Lets other code start the rabbit's float clip on this object.
 */
using UnityEngine;

public class MainMenuRabbitAnimationController : MonoBehaviour {
	public void TriggerAnimation2(){
		this.gameObject.animation.Play("MainMenuRabbitFloatAnimation");
	}
}
