/*
 * Keeps one sound object alive across scene loads and exposes its audio sources through static
 * fields that other classes play directly. Each Awake looks up the sources by scene object name
 * and refills the fields, even in a duplicate that is being destroyed. On first run it sets the
 * Sound and Music settings to 1, then starts or stops the music. OnLevelWasLoaded moves the object
 * for scene indices 1 and 2 and leaves it in place for others.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager soundManager;
	public static AudioSource jump;
	public static AudioSource gameOver;
	public static AudioSource dayToNightChange;
	public static AudioSource nightToDayChange;
	public static AudioSource pausePopup;
	public static AudioSource closePopup;
	public static AudioSource buttonSound;
	public static AudioSource tooLongStandingSound;
	public static AudioSource backgroundMusic;

    void OnLevelWasLoaded ()
    {
		if (Application.loadedLevel == 1) {
            transform.position = new Vector3(0f,-1.5f,-10f);
		} else if (Application.loadedLevel == 2) {
            transform.position = new Vector3(-35.16f,0f,-10f);
        }
    }

	void Awake()
	{
		if (soundManager == null) { //check if instance is null
			// The first instance survives scene loads and becomes the shared reference.
			DontDestroyOnLoad(gameObject); //tells unity to keep game object alive
			soundManager = this;
		} else if (soundManager != this) {
			// Destroy is deferred to the end of the frame, so the lookups below still run and
			// refill the static fields.
			Destroy(gameObject);
		}
		jump = GameObject.Find("JumpSound").GetComponent<AudioSource>();
		gameOver = GameObject.Find("GameOverSound").GetComponent<AudioSource>();
		dayToNightChange = GameObject.Find("DayNightChangeSound").GetComponent<AudioSource>();
		nightToDayChange = GameObject.Find("NightDayChangeSound").GetComponent<AudioSource>();
		pausePopup = GameObject.Find("PausePopupSound").GetComponent<AudioSource>();
		closePopup = GameObject.Find("ClosePopupSound").GetComponent<AudioSource>();
		buttonSound = GameObject.Find("ButtonSound").GetComponent<AudioSource>();
		tooLongStandingSound = GameObject.Find("LongStandingOnPlatform").GetComponent<AudioSource>();
		backgroundMusic = GameObject.Find("BackgroundAudio").GetComponent<AudioSource>();
		//Check whether we are using default (true) sound and music
		if(!PlayerPrefs.HasKey("Sound")){
			PlayerPrefs.SetInt("Sound",1);
		}
		if(!PlayerPrefs.HasKey("Music")){
			PlayerPrefs.SetInt("Music",1);
		}
		if (PlayerPrefs.GetInt ("Music") == 1) {
			backgroundMusic.Play ();
		} else {
			backgroundMusic.Stop();
		}
	}
}
