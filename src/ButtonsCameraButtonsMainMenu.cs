/*
 * Handles the main menu's exit button the same way as the level buttons. A press found by
 * raycasting through buttonsCamera shrinks this object to 0.3 and plays the click sound. The
 * release restores 0.5 and, if pressed, fades out the score holder, clears gamePaused and
 * reactivates the sound, music, statistics and play buttons.
 */
using UnityEngine;

public class ButtonsCameraButtonsMainMenu : MonoBehaviour {
	
	private bool pressed;
	private string clickedOn;
	
	public Camera buttonsCamera;
	public GameObject MainMenuScoreHolder, exitButton, soundButton, musicButton, statisticsButton, playButton;
	
	// Use this for initialization
	void Start () {
		clickedOn = "";
	}
	
	// Update is called once per frame
	void Update () {
		#region Pressed
		if(Input.GetMouseButtonDown(0))	
		{
			clickedOn = RaycastFunct2D(Input.mousePosition);
			
			if(clickedOn == RaycastFunct2D(Input.mousePosition))
			{
				switch(RaycastFunct2D(Input.mousePosition))
				{
				case "ExitButton":
					pressed = true;
					// Scales the object carrying this script, not the exitButton field.
					transform.localScale = new Vector2(0.3f, 0.3f);
					
					if(PlayerPrefs.GetInt ("Sound") == 1)
						SoundManager.buttonSound.Play ();
					break;
					}
				}
			}
		#endregion
		#region Released
		if(Input.GetMouseButtonUp(0))
		{
			clickedOn = RaycastFunct2D(Input.mousePosition);
			
			if(clickedOn == RaycastFunct2D(Input.mousePosition))
			{
				switch(RaycastFunct2D(Input.mousePosition))
				{
				case "ExitButton":
					transform.localScale = new Vector2(0.5f, 0.5f);
					
					if(pressed)
					{
						MainMenuScoreHolder.animation.Play ("MainMenuScoreHolderFadeout");
						
						if(PlayerPrefs.GetInt ("Sound") == 1)
							SoundManager.closePopup.Play ();
						
						GlobalVariables.gamePaused = false;
						// Cleared so a later release without a fresh press does nothing.
						pressed = false;
						
						soundButton.SetActive (true);
						musicButton.SetActive (true);
						statisticsButton.SetActive (true);
						playButton.SetActive (true);
					}
					break;
				}
			}
		}
		#endregion
	}
	
	private string RaycastFunct2D(Vector3 v)
	{
		Vector2 touch_pos = (Vector2)buttonsCamera.ScreenToWorldPoint(v);
		RaycastHit2D hit = Physics2D.Raycast(touch_pos, Vector2.zero);
		
		if(hit.collider != null)
			return hit.transform.name;
		else
			return "";
	}
}
