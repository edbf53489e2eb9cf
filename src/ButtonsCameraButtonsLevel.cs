/*
 * Handles the in-level buttons on the pause button, pause menu and game-over screen by raycasting
 * the pointer through this object's camera and matching the hit object's name. A press shrinks the
 * button, plays the click sound when Sound is 1 and sets pressed. A release over the same name
 * restores the scale and, if pressed, acts: resuming, toggling the Sound and Music prefs, or
 * fading out and loading a scene after 0.45 seconds. Game state is shared through GlobalVariables
 * statics and PlayerPrefs.
 */
using UnityEngine;

public class ButtonsCameraButtonsLevel : MonoBehaviour {

	/// <summary>
	/// Name of the object under the pointer at the latest press or release; empty when nothing was
	/// hit.
	/// </summary>
	private string clickedOn;
	/// <summary>
	/// Set by a press on any listed button except the pause button, and checked by release actions
	/// so a release alone does nothing. Only the sound and music toggles clear it.
	/// </summary>
	private bool pressed;
	
	private GameObject player;
	
	private TextMesh pauseHighscore;
	
	public Animator anim;
	public Animator anim1;
	
	public GameObject pauseButton;
	public GameObject retryButtonGameOver;
	public GameObject homeButtonGameOver;
	public GameObject continueButton;
	public GameObject homeButtonPause;
	public SpriteRenderer musicButton, soundButton;
	
	public Sprite soundOn, soundOff, musicOn, musicOff;

	void Start () {
	
		pauseHighscore = GameObject.Find ("PauseHighscoreText").GetComponent<TextMesh>();
		
		anim1 = GameObject.Find ("PauseMenuPopupAnimationHolder").GetComponent<Animator>();
		anim = GameObject.Find ("FadeTranstitionHolder/AnimationHolder").GetComponent<Animator>();
		
		player = GameObject.FindGameObjectWithTag ("Player");
		
		// The Sound and Music prefs hold 1 for on; any other value shows the off sprite.
		soundButton.sprite = PlayerPrefs.GetInt ("Sound") == 1 ? soundOn : soundOff;
		musicButton.sprite = PlayerPrefs.GetInt ("Music") == 1 ? musicOn : musicOff;
	}
	
	void Update () {
		// Pressed
		if(Input.GetMouseButtonDown(0))	
		{
			clickedOn = RaycastFunct2D(Input.mousePosition);
			
			if(clickedOn == RaycastFunct2D(Input.mousePosition))
			{
				switch(RaycastFunct2D(Input.mousePosition))
				{
					case "PauseButtonHolder":
						pauseButton.transform.localScale = new Vector2(0.6f, 0.6f);
						
						// Pausing happens on press, not release, and only while a game is running
						// and not already paused.
						if(GlobalVariables.gameStarted && !GlobalVariables.gamePaused)
						{
							if(PlayerPrefs.GetInt("Sound") == 1)
								SoundManager.buttonSound.Play ();
						
							PauseGame ();
						}
						break;
					case "HomeButton":
						homeButtonGameOver.transform.localScale = new Vector2(1.3f, 1.3f);
						pressed = true;
						
						if(PlayerPrefs.GetInt("Sound") == 1)
							SoundManager.buttonSound.Play ();
						
						break;
					case "RetryButton":
						retryButtonGameOver.transform.localScale = new Vector2(1.3f, 1.3f);
						pressed = true;
						
						if(PlayerPrefs.GetInt("Sound") == 1)
							SoundManager.buttonSound.Play ();
						
						break;
					case "PauseContinue":
						pressed = true;
						
						continueButton.transform.localScale = new Vector2(0.6f, 0.6f);
						
						if(PlayerPrefs.GetInt("Sound") == 1)
							SoundManager.buttonSound.Play ();
						
						break;
					case "PauseHome":
						homeButtonPause.transform.localScale = new Vector2(0.6f, 0.6f);
						pressed = true;
						
						if(PlayerPrefs.GetInt("Sound") == 1)
							SoundManager.buttonSound.Play ();
						
						break;
					
					case "PauseSound":
						
						if(PlayerPrefs.GetInt("Sound") == 1)
							SoundManager.buttonSound.Play ();
						
						soundButton.transform.localScale = new Vector2(0.6f, 0.6f);
						pressed = true;
						break;
	
					case "PauseMusic":
						
						if(PlayerPrefs.GetInt("Sound") == 1)
							SoundManager.buttonSound.Play ();
						
						musicButton.transform.localScale = new Vector2(0.6f, 0.6f);
						pressed = true;
						break;
				}
			}
		}
		
		// Released
		if(Input.GetMouseButtonUp(0))
		{
			clickedOn = RaycastFunct2D(Input.mousePosition);
			
			if(clickedOn == RaycastFunct2D(Input.mousePosition))
			{
				switch(RaycastFunct2D(Input.mousePosition))
				{
					case "PauseButtonHolder":
						pauseButton.transform.localScale = new Vector2(0.8f, 0.8f);
						// The pause button's collider stays off while paused, so the raycast
						// cannot hit it again until PauseContinue re-enables it.
						pauseButton.gameObject.GetComponent<CircleCollider2D>().enabled = false;
						break;
					case "HomeButton":
						homeButtonGameOver.transform.localScale = new Vector2(1.5f, 1.5f);
						
						if(pressed)
						{
							GlobalVariables.gameStarted = true;
							// Adds this level's play time to the running TotalTime total before
							// leaving the scene.
							PlayerPrefs.SetFloat ("TotalTime", Time.timeSinceLevelLoad + PlayerPrefs.GetFloat ("TotalTime"));
							anim.SetTrigger ("FadeOut");
							
							// The delay gives the FadeOut animation time to play before the scene
							// changes.
							Invoke ("LoadMainMenu", 0.45f);
							
							// Resetting to 1 makes the next death raise it to 2, which
							// ShowInterstitial treats as an ad turn.
							GlobalVariables.gamesInSession = 1;
						}
						break;
					case "RetryButton":
						retryButtonGameOver.transform.localScale = new Vector2(1.5f, 1.5f);
						
						if(pressed)
						{
							GlobalVariables.gameStarted = true;
							GlobalVariables.score = 0;
							
							anim.SetTrigger ("FadeOut");
							
							Invoke ("LoadLevel", 0.45f);
						}
						break;
					case "PauseContinue":
						continueButton.transform.localScale = new Vector2(0.8f, 0.8f);
						if(pressed)
						{
							// The parent's UnpauseGame animation handles the resume; this method
							// does not reset Time.timeScale itself.
							continueButton.transform.parent.gameObject.GetComponent<Animator>().Play("UnpauseGame");
						
							if(PlayerPrefs.GetInt("Sound") == 1)
								SoundManager.closePopup.Play ();
						}
						
						// Re-enabled whether or not pressed was set.
						GameObject.Find ("PauseButtonHolder").GetComponent<CircleCollider2D>().enabled = true;
						break;
					
					case "PauseHome":
						homeButtonPause.transform.localScale = new Vector2(0.8f, 0.8f);
						
						if(pressed)
						{
							GlobalVariables.gameStarted = true;
							GameObject.Find ("PauseMenuPopupAnimationHolder").GetComponent<UnpauseGamePopup>().UnpauseGame ();
							PlayerPrefs.SetFloat ("TotalTime", Time.timeSinceLevelLoad + PlayerPrefs.GetFloat ("TotalTime"));
							anim.SetTrigger ("FadeOut");
							Invoke ("LoadMainMenu", 0.45f);
						}
						break;
					
					case "PauseSound":
						soundButton.transform.localScale = new Vector2(0.8f, 0.8f);
						
						if(pressed)
						{	
							// Cleared first so one press toggles only once.
							pressed = false;
							// Toggle: 1 becomes 0 and 0 becomes 1; any other stored value is left
							// unchanged.
							if(PlayerPrefs.GetInt ("Sound") == 1)
							{
								PlayerPrefs.SetInt ("Sound", 0);
								soundButton.GetComponent<SpriteRenderer>().sprite = soundOff;
							}
							else if(PlayerPrefs.GetInt ("Sound") == 0)
							{
								PlayerPrefs.SetInt ("Sound", 1);
								soundButton.GetComponent<SpriteRenderer>().sprite = soundOn;
							}
						}
						break;
					
					case "PauseMusic":
					
						musicButton.transform.localScale = new Vector2(0.8f, 0.8f);
						
						if(pressed)
						{	
							pressed = false;
							if(PlayerPrefs.GetInt ("Music") == 1)
							{
								PlayerPrefs.SetInt ("Music", 0);
								musicButton.GetComponent<SpriteRenderer>().sprite = musicOff;
								// Music also stops or starts the shared background track at once,
								// while Sound only affects later Play calls that check the pref.
								SoundManager.backgroundMusic.Stop ();
							}
							else if(PlayerPrefs.GetInt ("Music") == 0)
							{
								PlayerPrefs.SetInt ("Music", 1);
								musicButton.GetComponent<SpriteRenderer>().sprite = musicOn;
								SoundManager.backgroundMusic.Play ();
							}
						}
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Freezes time-driven movement by setting Time.timeScale to 0, shows the pause popup with the
	/// stored high score, and disables player input by turning off PlayerControlls.
	/// </summary>
	void PauseGame ()
	{
		GlobalVariables.gamePaused = true;
		Time.timeScale = 0.0f;
		
		// HighScore counts hours, so 50 shows as "Days: 2 Hours: 2".
		pauseHighscore.text = "Days: " + (PlayerPrefs.GetInt ("HighScore")/24).ToString () + " Hours: " + (PlayerPrefs.GetInt ("HighScore")%24).ToString();
		
		anim1.Play ("PauseGame");
		
		if(PlayerPrefs.GetInt("Sound") == 1)
			SoundManager.pausePopup.Play ();
		
		player.GetComponent<PlayerControlls>().enabled = false;
	}
	
	void LoadMainMenu()
	{
		Application.LoadLevel ("MainMenu");
	}
	
	void LoadLevel()
	{
		Application.LoadLevel ("Level");
	}
	
	/// <summary>
	/// Converts a screen position to world space with this object's camera and casts a zero-length
	/// ray, which reports a collider containing that point. Returns that object's name, or an empty
	/// string if there is none.
	/// </summary>
	private string RaycastFunct2D(Vector3 v)
	{
		Vector2 touch_pos = (Vector2)this.camera.ScreenToWorldPoint(v);
		RaycastHit2D hit = Physics2D.Raycast(touch_pos, Vector2.zero);
		
		if(hit.collider != null)
			return hit.transform.name;
		else
			return "";
	}
}
