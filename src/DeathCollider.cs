/*
 * Ends the run when the Player enters this trigger. It writes the score and high score as days and
 * hours, stores a new high score, plays sounds, counts a fall and requests an interstitial. It
 * then runs two coroutines: one shows the game-over popup after one second, and the other plays
 * the death explosion and destroys the player. Flags limit the fall count and the ad request to
 * once per collider.
 */
using UnityEngine;
using System.Collections;

public class DeathCollider : MonoBehaviour {

	private GameObject retryButton;
	private GameObject bubbles;
	
	private GameObject gameOverPopup;
	
	private TextMesh score;
	private TextMesh highScore;
	
	private bool fallsSet;
	public bool interstitialFired;
	
	void Awake ()
	{
		score = GameObject.Find ("ScoreMenu").GetComponent<TextMesh>();
		highScore = GameObject.Find ("HighscoreMenu").GetComponent<TextMesh>();
		
		gameOverPopup = GameObject.Find ("GameOverPopupAnimationHolder");
		
		fallsSet = false;
		
		interstitialFired = false;
		
		bubbles = GameObject.Find ("BubbleParticle");
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.CompareTag("Player"))
		{
			GlobalVariables.dead = true;
			GlobalVariables.gameStarted = false;
			
			// Score is in hours, so 30 shows as "Days: 1 Hours: 6".
			score.text = "Days: " + (GlobalVariables.score/24).ToString () + " Hours: " + (GlobalVariables.score%24).ToString ();
			
			if(GlobalVariables.score > PlayerPrefs.GetInt ("HighScore"))
			{
				highScore.text = "Days: " + (GlobalVariables.score/24).ToString () + " Hours: " + (GlobalVariables.score%24).ToString ();
				PlayerPrefs.SetInt ("HighScore", GlobalVariables.score);
			}
			else
				highScore.text ="Days: " + (PlayerPrefs.GetInt ("HighScore")/24).ToString () + " Hours: " + (PlayerPrefs.GetInt ("HighScore")%24).ToString ();
			
			if(PlayerPrefs.GetInt("Sound") == 1)
				SoundManager.gameOver.Play ();
			
			StartCoroutine(WaitAndShowGameOverPopup(1.0f));
			
			if(PlayerPrefs.GetInt ("Sound") == 1)
			{	
				SoundManager.tooLongStandingSound.Stop ();
				SoundManager.dayToNightChange.Stop ();
				SoundManager.nightToDayChange.Stop ();
			}
			
			// Replaces the 7000 set in GlobalVariables.Awake with a far larger value.
			GlobalVariables.platformDestroyTime = 9.999999E+06f;
			// Kinematic stops physics from moving the player any further.
			coll.rigidbody2D.isKinematic = true;
			
			
			
			if(!interstitialFired)
			{
				interstitialFired = true;
				// Raised before ShowInterstitial, which shows an ad only when the new count is
				// even.
				GlobalVariables.gamesInSession++;
				BannerAndInterstitial.ShowInterstitial ();
			}
			
			coll.GetComponent<Animator>().SetTrigger ("Dead");
			bubbles.SetActive (false);
			StartCoroutine(KillTheJelly(coll));
			
			if(!fallsSet)
			{
				PlayerPrefs.SetInt("TotalFalls", PlayerPrefs.GetInt ("TotalFalls") + 1);
				fallsSet = !fallsSet;
			}
			
			// Disables the pause button's collider so its raycast cannot hit it during game over.
			GameObject.Find ("PauseButtonHolder").GetComponent<CircleCollider2D>().enabled = false;
		}
	}
	
	IEnumerator KillTheJelly (Collider2D coll)
	{
		// The delay lets the Dead animation begin before the explosion.
		yield return new WaitForSeconds(0.35f);
		
			if(coll.CompareTag("Player"))
			{
				GameObject particleEffectDeath = GameObject.Find ("ExplodeParticle");
				particleEffectDeath.transform.position = coll.transform.position;
				particleEffectDeath.particleSystem.Play ();
				
				// The player is destroyed 0.35 seconds later, 0.7 seconds after death overall.
				Destroy(coll.gameObject, 0.35f);
			}
	}
	
	IEnumerator WaitAndShowGameOverPopup (float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		gameOverPopup.animation.Play ();
	}
}
