/*
 * Sets up a level run and keeps its score. On load it restores the score from the saved checkpoint
 * and spawns two moving platforms 7 units apart, each sized and given a travel distance from a
 * random roll and the screen's aspect band. The score is counted in hours, 24 per day. ChangeScore
 * adds 3 per call, refreshes the Days and Hours texts, flips every tagged background between day
 * and night each 12 hours and runs the end sequence at 1536. Shared state lives in GlobalVariables
 * and the static backgroundPosY.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
	public GameObject platform ;
    public float platformPositionY;
    public GameObject score;
    public GameObject scoreHours;
    public GameObject checkPointText;
    /// <summary>
    /// Refilled by ChangeScore from the Background tag on each call, so backgrounds added after
    /// Start are still reached.
    /// </summary>
    GameObject[] background;
    GameObject changeParticle;
    public GameObject player;
	
	float lastPlatformSpeed;
	
	/// <summary>
	/// Static, so it is shared by every LevelManager and readable without a reference; Start sets
	/// it to 86.1 each time a level loads.
	/// </summary>
	public static float backgroundPosY; 
	/// <summary>
	/// Day/night state that ChangeScore toggles and passes to each background; Start resets it to
	/// false.
	/// </summary>
	public bool day;
	/// <summary>
	/// Runs before Start, so the dead flag is reset and the score starts at the saved checkpoint
	/// before any platform or score text is built.
	/// </summary>
	void Awake ()
	{
        GlobalVariables.dead = false;
        player = GameObject.FindGameObjectWithTag("Player");
		GameObject.Find("PauseButtonHolder").GetComponent<CircleCollider2D>().enabled = true;
        if (PlayerPrefs.GetInt("Music") == 1 && SoundManager.backgroundMusic.isPlaying == false)
            SoundManager.backgroundMusic.Play();
        // The score counts hours, so a checkpoint of 2 starts it at 48, shown as Days: 2 Hours: 0.
        GlobalVariables.score = PlayerPrefs.GetInt("CheckPoint") * 24;

	}
	// Use this for initialization
	void Start () {
        platformPositionY = -1;
        // The int overload excludes the upper bound, so the roll is 0 to 10. Values 0 to 5 take
        // the first branch below and 6 to 10 the second, and the same roll is passed to SetSprite.
        int random = Random.Range(0, 11);
        GameObject clon = Instantiate(platform,new Vector3(Random.Range(-4.0f,4.0f),platformPositionY, 1f), platform.transform.rotation) as GameObject;
        clon.transform.localScale = new Vector2(Random.Range(2.0f, 4.0f), 1);
        clon.GetComponent<PlatformMoverController>().moveSpeed = Random.Range(3.0f, 5.0f);
        // Both branches map the camera aspect (width over height) to a travel distance and a
        // uniform scale in five bands. Portrait 9:16 is 0.5625 and lands in the first band, giving
        // 3.8 here or 4.25 in the else branch. Rolls of 6 to 10 get longer distances and a 3.35
        // collider width instead of 4.5.
        if (random < 6)
        {
            if ((Camera.main.aspect > 0) && (Camera.main.aspect < 0.6))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 3.8f;
                clon.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
            }
            else if ((Camera.main.aspect >= 0.6) && (Camera.main.aspect < 0.65))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.45f;
                clon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if ((Camera.main.aspect >= 0.65) && (Camera.main.aspect < 0.7))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.75f;
                clon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
            else if ((Camera.main.aspect >= 0.7) && (Camera.main.aspect < 0.77))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 5.45f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            else if (Camera.main.aspect >= 0.77)
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 5.95f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }


            clon.GetComponent<PlatformMoverController>().SetSprite(random);
            // Only the collider width is replaced; its height is kept.
            clon.GetComponent<BoxCollider2D>().size = new Vector2(4.5f, clon.GetComponent<BoxCollider2D>().size.y);
        }
        else
        {
            if ((Camera.main.aspect > 0) && (Camera.main.aspect < 0.6))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.25f;
                clon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if ((Camera.main.aspect >= 0.6) && (Camera.main.aspect < 0.65))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.9f;
                clon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if ((Camera.main.aspect >= 0.65) && (Camera.main.aspect < 0.7))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 5.25f;
                clon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
            else if ((Camera.main.aspect >= 0.7) && (Camera.main.aspect < 0.77))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 6f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            else if (Camera.main.aspect >= 0.77)
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 6.5f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }

            clon.GetComponent<PlatformMoverController>().SetSprite(random);
            clon.GetComponent<BoxCollider2D>().size = new Vector2(3.35f, clon.GetComponent<BoxCollider2D>().size.y);
        }
        // The first platform's speed and direction are kept so the second platform can be set
        // against them.
        GlobalVariables.lastPlatformSpeed = clon.GetComponent<PlatformMoverController>().moveSpeed;
        bool lastDirection = clon.GetComponent<PlatformMoverController>().direction;

        // The second platform goes 7 units up, at y = 6, and is built with the same rules as the
        // first.
        platformPositionY = platformPositionY + 7f;
        random = Random.Range(0, 11);
        clon = Instantiate(platform, new Vector3(Random.Range(-4.0f, 4.0f), platformPositionY, 1f), platform.transform.rotation) as GameObject;
        clon.transform.localScale = new Vector2(Random.Range(2.2f, 3.8f), 1);
        clon.GetComponent<PlatformMoverController>().moveSpeed = Random.Range(3.0f, 5.0f);


        if (random < 6)
        {
            if ((Camera.main.aspect > 0) && (Camera.main.aspect < 0.6))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 3.8f;
                clon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if ((Camera.main.aspect >= 0.6) && (Camera.main.aspect < 0.65))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.45f;
                clon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if ((Camera.main.aspect >= 0.65) && (Camera.main.aspect < 0.7))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.75f;
                clon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
            else if ((Camera.main.aspect >= 0.7) && (Camera.main.aspect < 0.77))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 5.45f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            else if (Camera.main.aspect >= 0.77)
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 5.95f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }


            clon.GetComponent<PlatformMoverController>().SetSprite(random);
            clon.GetComponent<BoxCollider2D>().size = new Vector2(4.5f, clon.GetComponent<BoxCollider2D>().size.y);
        }
        else
        {
            if ((Camera.main.aspect > 0) && (Camera.main.aspect < 0.6))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.25f;
                clon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if ((Camera.main.aspect >= 0.6) && (Camera.main.aspect < 0.65))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 4.9f;
                clon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else if ((Camera.main.aspect >= 0.65) && (Camera.main.aspect < 0.7))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 5.25f;
                clon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            }
            else if ((Camera.main.aspect >= 0.7) && (Camera.main.aspect < 0.77))
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 6f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            else if (Camera.main.aspect >= 0.77)
            {
                clon.GetComponent<PlatformMoverController>().platformMovingDistance = 6.5f;
                clon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }

            clon.GetComponent<PlatformMoverController>().SetSprite(random);
            clon.GetComponent<BoxCollider2D>().size = new Vector2(3.35f, clon.GetComponent<BoxCollider2D>().size.y);
        }
        // Records the second platform's speed before the spacing adjustment below, so it can
        // differ from the final value by 0.6.
        lastPlatformSpeed = clon.GetComponent<PlatformMoverController>().moveSpeed;
        // Flips the direction flag relative to the first platform, so the two start with opposite
        // directions.
        clon.GetComponent<PlatformMoverController>().direction = !lastDirection;
        // Leaves platformPositionY at 13, one step above the second platform.
        platformPositionY = platformPositionY + 7f;

        // If the new speed is within 1 of the first platform's, it is pushed 0.6 further away
        // on the same side; a difference of exactly 0 or 1 or more is left alone.
        if ((clon.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1)
            && (clon.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0))
        {
            // Example: first 3.5 and second 4.2 differ by 0.7, so the second becomes 4.8 and the
            // gap grows to 1.3.
            clon.GetComponent<PlatformMoverController>().moveSpeed = clon.GetComponent<PlatformMoverController>().moveSpeed + 0.6f; 
            // The shared last speed moves to the second platform only when it is adjusted;
            // otherwise it keeps the first platform's speed.
            GlobalVariables.lastPlatformSpeed = clon.GetComponent<PlatformMoverController>().moveSpeed;
        }
        else if ((clon.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1)
            && (clon.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0))
        {
            // Example: first 4.0 and second 3.7 differ by -0.3, so the second becomes 3.1.
            clon.GetComponent<PlatformMoverController>().moveSpeed = clon.GetComponent<PlatformMoverController>().moveSpeed - 0.6f;
            GlobalVariables.lastPlatformSpeed = clon.GetComponent<PlatformMoverController>().moveSpeed;
        }
        // Set on every level start because a static keeps its value across scene loads.
        backgroundPosY = 86.100f;
        day = false;

        // Integer division and remainder split hours into days: 50 shows Days: 2 and Hours: 2.
        score.GetComponent<Text>().text = "Days: " + (GlobalVariables.score/24).ToString();
        scoreHours.GetComponent<Text>().text = " Hours: " + (GlobalVariables.score%24).ToString();

	}

    /// <summary>
    /// Adds 3 hours per call, so 8 calls make one day.
    /// </summary>
    public void ChangeScore()
    {
        GlobalVariables.score = GlobalVariables.score + 3;
        score.GetComponent<Text>().text = "Days: " + (GlobalVariables.score/24).ToString();
        scoreHours.GetComponent<Text>().text = " Hours: " + (GlobalVariables.score%24).ToString();

        // 1536 hours is 64 days. Starting from Awake's multiple of 24 and stepping by 3, the score
        // lands on 1536 exactly rather than skipping past it; from zero that is the 512th call.
        if (GlobalVariables.score == 1536)
        {
            GameOver();
        }
        background = GameObject.FindGameObjectsWithTag("Background");
        // Day flips every 12 hours, which is every 4th call; from 0 the flips come at 12, 24 and
        // 36. 1536 is also a multiple of 12, so the final call flips the backgrounds too.
        if (GlobalVariables.score % 12 == 0)
        {
            day = !day;
            for (int i = 0; i < background.Length; i++)
            {
                background[i].GetComponent<SetBackground>().ChangeBackground(day);
            }
        }
    }



    /// <summary>
    /// Looks up the end-sequence objects by name, so each must exist in the scene, or Find returns
    /// null and the access throws. The player is destroyed while the fireworks and end animation
    /// play.
    /// </summary>
    void GameOver()
    {
        GameObject.Find("ChangeCharacterParticle").particleSystem.Play();
        Destroy(player);
        GameObject.Find("EndGameAnimationHolder").animation.Play();
        GameObject.Find("Fireworks").particleSystem.Play();
        GameObject.Find("Fireworks2").particleSystem.Play();
    }
}
