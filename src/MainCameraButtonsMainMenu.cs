/*
 * Drives the main menu buttons from pointer input. A press over a button collider shrinks it and
 * arms pressed, and only a release over the same object name finishes the action. Statistics opens
 * a popup with stored totals and hides the buttons, Play fades out and loads the Level scene, and
 * Music and Sound toggle their stored 0/1 flags and icons. Buttons are identified by a 2D raycast
 * at the pointer that yields the hit object's name.
 */
using UnityEngine;

public class MainCameraButtonsMainMenu : MonoBehaviour {
	/// <summary>
	/// Object name under the pointer at press time. A release acts only when it matches, so sliding
	/// off a button cancels it.
	/// </summary>
	string clickedOn;
	/// <summary>
	/// One flag for all buttons, set on a press and cleared when an action runs.
	/// </summary>
	bool pressed;
    public GameObject MainMenuScoreHolder;
    public TextMesh MainMenuStatisticsJumps;
    public TextMesh MainMenuStatisticsTime;
    public TextMesh MainMenuStatisticsFalls;

    public GameObject statisticsButton, playButton, musicButton, soundButton;
    public Animator anim;
    public Sprite musicOn, musicOff, soundOn, soundOff;
    void Start()
    {
        clickedOn = string.Empty;
        pressed = false;
        GlobalVariables.gamesInSession = 0;
        anim = GameObject.Find("FadeTranstitionHolder/AnimationHolder").GetComponent<Animator>();
        anim.SetTrigger("FadeIn");
         // A missing Music or Sound key reads as 0, so the icons start in the off state.
         musicButton.GetComponent<SpriteRenderer>().sprite = PlayerPrefs.GetInt("Music") == 1 ? musicOn : musicOff;
         soundButton.GetComponent<SpriteRenderer>().sprite = PlayerPrefs.GetInt("Sound") == 1 ? soundOn : soundOff;
    }
	// Update is called once per frame
	void Update () {
		if ((Input.GetKeyDown(KeyCode.Escape))) 
		{
			Application.Quit();
		}
		if (Input.GetMouseButtonDown(0))
		{
			clickedOn = RaycastFunct2D(Input.mousePosition);
			switch(RaycastFunct2D(Input.mousePosition))
			{
			 case "StatisticsButton":
                    if (PlayerPrefs.GetInt("Sound") == 1)
			 	        SoundManager.buttonSound.Play();
			 		statisticsButton.transform.localScale = new Vector2 (0.6f, 0.6f);
			 		pressed = true;
			 		break;
			 case "PlayButton":
                    // A true gamePaused, set when the statistics popup opens, makes Play ignore
                    // both press and release.
                    if (GlobalVariables.gamePaused == false)
                    {
                        pressed = true;
                        playButton.transform.localScale = new Vector2(0.9f, 0.9f);
                        if (PlayerPrefs.GetInt("Sound") == 1)
                            SoundManager.buttonSound.Play();
                    }
			 		break;
			 case "Music":
                    if (PlayerPrefs.GetInt("Sound") == 1)
			 			SoundManager.buttonSound.Play();
			 		musicButton.transform.localScale = new Vector2 (0.6f, 0.6f);
			 		pressed = true;
			 		break;
			 case "Sound":
                    if (PlayerPrefs.GetInt("Sound") == 1)
			 			SoundManager.buttonSound.Play();
			 		soundButton.transform.localScale = new Vector2 (0.6f, 0.6f);
			 		pressed = true;
			 		break;

			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (clickedOn == RaycastFunct2D(Input.mousePosition))
			{
				switch(RaycastFunct2D(Input.mousePosition))
				{
				case "StatisticsButton":
					statisticsButton.transform.localScale = new Vector2 (0.8f, 0.8f);
                            if (pressed && GlobalVariables.gamePaused == false)
                            {
								pressed =false;
						        // Blocks Play, and a second statistics open, while the popup is
						        // shown.
						        GlobalVariables.gamePaused = true;
						        MainMenuStatisticsJumps.text = "Total jumps: " + PlayerPrefs.GetInt("TotalJumps");
                                // TotalTime is read as seconds: 179.7 shows 2 ' 59 ". Minutes and
                                // seconds are floored, as on a clock.
                                MainMenuStatisticsTime.text = "Total time: " + Mathf.Floor(PlayerPrefs.GetFloat("TotalTime") / 60) + " ' " 
                                    + Mathf.Floor(PlayerPrefs.GetFloat("TotalTime") % 60) + " \"";
                                MainMenuScoreHolder.animation.Play("MainMenuStatisticsHolderAnimation");
                                MainMenuStatisticsFalls.text = "Falls: " + PlayerPrefs.GetInt("TotalFalls");
						        if (PlayerPrefs.GetInt("Sound") == 1)
							        SoundManager.pausePopup.Play();
						        // Inactive buttons are not hit by the raycast, so none can be
						        // pressed behind the popup.
						        soundButton.SetActive(false);
						        musicButton.SetActive(false);						
						        statisticsButton.SetActive(false);
						        playButton.SetActive(false);	
					        }
					break;
                 case "PlayButton":
                     if (GlobalVariables.gamePaused == false)
                     {
                         playButton.transform.localScale = new Vector2(1.1f, 1.1f);
                         if (pressed)
                         {
                             pressed = false;
                             GlobalVariables.gameStarted = true;
                             anim.SetTrigger("FadeOut");
                             // The delay gives the FadeOut trigger time to play before the scene
                             // changes.
                             Invoke("LoadLevel", 0.45f);
                         }
                     }
                        break;
					 case "Music":                    
					    musicButton.transform.localScale = new Vector2 (0.8f, 0.8f);
						if (pressed)
						{
							pressed =false;
							// Only exact 1 and 0 are toggled: 1 turns the music off and stops it,
							// 0 turns it on and plays it.
							if (PlayerPrefs.GetInt("Music") == 1)
							{
								PlayerPrefs.SetInt("Music",0);                                
								musicButton.GetComponent<SpriteRenderer>().sprite =musicOff;
								SoundManager.backgroundMusic.Stop();
							}
							else if (PlayerPrefs.GetInt("Music") == 0)
							{
								PlayerPrefs.SetInt("Music",1);
                                musicButton.GetComponent<SpriteRenderer>().sprite =musicOn;
								SoundManager.backgroundMusic.Play();
							}
						}
						break;
					 case "Sound":
						soundButton.transform.localScale = new Vector2 (0.8f, 0.8f);
					    if (pressed)
						{
							pressed =false;
							// Only the stored flag and icon change here; the click sounds in this
							// class check the flag before playing.
							if (PlayerPrefs.GetInt("Sound")== 1)
							{
								PlayerPrefs.SetInt("Sound",0);
								soundButton.GetComponent<SpriteRenderer>().sprite =soundOff ;
							}
							else if (PlayerPrefs.GetInt("Sound") == 0)
							{
								PlayerPrefs.SetInt("Sound",1);
                                soundButton.GetComponent<SpriteRenderer>().sprite = soundOn;
							}
						}
						break;

				}
			}
		}
    }

    void LoadLevel()
    {
        Application.LoadLevel("Level");
    }

    /// <summary>
    /// A zero-length ray returns the collider at the world point under the pointer. With no hit,
    /// the empty string matches no case, so the click does nothing.
    /// </summary>
    string RaycastFunct2D(Vector3 mousePoint)
    {
        RaycastHit2D hit;
        Vector2 ray;
        // Assigning to a Vector2 drops the z of the world point.
        ray = Camera.main.ScreenToWorldPoint(mousePoint);
        if (hit = Physics2D.Raycast(ray, Vector2.zero))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
