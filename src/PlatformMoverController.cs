/*
 * Moves a platform back and forth across world x, spawns the next platform above it on first
 * trigger contact, and removes it once the player has stayed too long. Start sets timeToLive to a
 * 9999 sentinel meaning "untouched"; the first OnTriggerEnter2D lowers it to 14, which lets Update
 * advance destructionTimer toward the warning sound and the disappear animation. Spawning reads
 * and advances LevelManager.platformPositionY and GlobalVariables.lastPlatformSpeed, which tie
 * each new platform to the one before it. PlayerControlls calls MoveColliderIn and MoveColliderOut
 * every frame so the player can pass up through platforms.
 */
using UnityEngine;

public class PlatformMoverController : MonoBehaviour
{
    public float moveSpeed;
    public bool direction;
    /// <summary>
    /// Half-width of travel: the platform turns around once world x reaches +platformMovingDistance
    /// or -platformMovingDistance, so it sweeps around world x 0, not around where it spawned.
    /// </summary>
    public float platformMovingDistance;
    public SpriteRenderer platformSprite;
    /// <summary>
    /// The twelve sprites are picked by SetSprite indices 0 to 11 in declaration order.
    /// </summary>
    public Sprite platformTypeOne;
    public Sprite platformTypeTwo;
    public Sprite platformTypeThree;
    public Sprite platformTypeFour;
    public Sprite platformTypeFive;
    public Sprite platformTypeSix;
    public Sprite platformTypeSeven;
    public Sprite platformTypeEight;
    public Sprite platformTypeNine;
	public Sprite platformTypeTen;
	public Sprite platformTypeEleven;
	public Sprite platformTypeTwelve;
    public GameObject levelManager;
    public GameObject platform;
    /// <summary>
    /// Becomes true once this platform has spawned its successor; it stops a second spawn and
    /// starts timeSpentOnPlatform.
    /// </summary>
    public bool platformCreated;
    /// <summary>
    /// Seconds counted since timeToLive dropped below 9999; above 8 the warning sound starts, above
    /// timeToLive the platform disappears.
    /// </summary>
    public float destructionTimer;
    /// <summary>
    /// 9999 is a sentinel for "never touched"; Update compares against it and OnTriggerEnter2D
    /// swaps it for the real lifetime.
    /// </summary>
    public float timeToLive;
    /// <summary>
    /// Seconds since the successor was spawned; OnTriggerExit2D only removes the platform when this
    /// exceeds 0.02.
    /// </summary>
    public float timeSpentOnPlatform;

    /// <summary>
    /// Both arrays are refilled by tag search each time they are used, and only element 0 is read.
    /// </summary>
    private GameObject[] players;
    private GameObject[] colliders;
    
    void Start()
    {
        // Looked up by object name; its LevelManager component supplies the spawn height and the
        // score update.
        levelManager = GameObject.Find("LevelManager");
        direction = true;
        platformCreated = false;
        destructionTimer = 0f;
        timeSpentOnPlatform = 0f;
        // Sentinel value, so the destruction timer stays idle until something enters the trigger.
        timeToLive = 9999f;
        // The int overload of Random.Range excludes its upper bound, so this yields 0 (move left)
        // or 1 (move right), replacing the true set above.
        int random = Random.Range(0, 2);
        direction = random == 0 ? false : true;
     }

    void Update()
    {
		// Runs only after the first trigger entry has set timeToLive to 14.
		if (timeToLive < 9999f) {
			destructionTimer += Time.deltaTime; 
		}
		if (platformCreated) {
			timeSpentOnPlatform += Time.deltaTime;
		}
		//Play sound if standing on platform too long
		if (destructionTimer > 8f && !SoundManager.tooLongStandingSound.isPlaying && PlayerPrefs.GetInt ("Sound") == 1) {
			SoundManager.tooLongStandingSound.Play();
		}
		//Stop playing sound when platform time runs out
		if (destructionTimer > timeToLive) {
			if(PlayerPrefs.GetInt ("Sound") == 1)
			{
				SoundManager.tooLongStandingSound.Stop();
			}
		
			GlobalVariables.platformDestroyTime = 9.999999e+06f;
		}
        //Check directions
        if (direction)
        {
            // Translate works in local space by default, so moveSpeed is units per second along
            // the platform's own x axis.
            transform.Translate(Vector2.right * Time.deltaTime * moveSpeed);
            // Example: with distance 4.45 and speed 4 at 60 fps, a frame that carries x from 4.43
            // to about 4.50 flips direction, so x can overshoot the bound by up to one frame's
            // step.
            if (transform.position.x >= platformMovingDistance)
            {
                direction = !direction;
            }
        } else if (!direction)
        {
            transform.Translate(-Vector2.right * Time.deltaTime * moveSpeed);
            if (transform.position.x <= -platformMovingDistance)
            {
                direction = !direction;
            }
        }
        // Refreshed every frame because index 0 is read below once the lifetime expires.
        players = GameObject.FindGameObjectsWithTag("Player");

        //Find Collider, move collider under player, play platform disappear animation
        if (destructionTimer > timeToLive)
        {
            // This block repeats every frame after expiry, replaying the animation on both the
            // child Animation and this object's own one.
            gameObject.GetComponentInChildren<Animation>().Play("PlatformDisappear");
            //Set player as not grounded, if player stands on this platform as it disappears
            if (players[0].GetComponent<PlayerControlls>().activePlatform == gameObject)
            {
                players[0].GetComponent<PlayerControlls>().grounded = false;
            }
            colliders = GameObject.FindGameObjectsWithTag("DeathCollider");
            // Drops the DeathCollider to 7 units below the player, the same spacing used between
            // spawned platforms.
            colliders[0].transform.position = new Vector2(colliders[0].transform.position.x, players[0].transform.position.y - 7f);
            gameObject.animation.Play("PlatformDisappear");
        }
    }

    /// <summary>
    /// Any collider entering the trigger counts here; only the GroundCheck test below filters by
    /// name.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        //When player lands on platform create new one
        if (!platformCreated)
        {
            // The integer range 0 to 11 picks both the size (0 to 5 large, 6 to 11 small) and the
            // matching sprite.
            int index = Random.Range(0, 12);
            // Spawns at a random x between -4 and 4 at the LevelManager's current height with z 1;
            // the height then grows by 7 for the next spawn.
            GameObject createdPlatform = Instantiate(platform, new Vector3(Random.Range(-4f, 4f), levelManager.GetComponent<LevelManager>().platformPositionY, 1f), platform.transform.rotation) as GameObject;
            levelManager.GetComponent<LevelManager>().platformPositionY += 7f;

			// Large platforms: the wider the camera aspect, the farther they travel and the bigger
			// the scale; an aspect of 0 or less matches no band and keeps the prefab values.
			if (index < 6)
			{
				// Example: a 9:16 portrait screen has aspect 0.5625, which lands here with
				// distance 3.8 and scale 0.8.
				if(Camera.main.aspect>0f && Camera.main.aspect < 0.6f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 3.8f;
					createdPlatform.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
				} else if(Camera.main.aspect>= 0.6f && Camera.main.aspect < 0.65f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 4.45f;
					createdPlatform.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
				} else if(Camera.main.aspect>= 0.65f && Camera.main.aspect < 0.7f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 4.75f;
					createdPlatform.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
				} else if(Camera.main.aspect>= 0.7f && Camera.main.aspect < 0.77f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 5.45f;
					createdPlatform.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
				} else if(Camera.main.aspect>= 0.77f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 5.95f;
					createdPlatform.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
				}
				createdPlatform.GetComponent<PlatformMoverController>().SetSprite(index);
				//LARGE
				createdPlatform.GetComponent<BoxCollider2D>().size = new Vector2(4.5f, createdPlatform.GetComponent<BoxCollider2D>().size.y);
			}else {
				// Small platforms use the same aspect bands but travel farther, such as 4.25
				// against 3.8 under aspect 0.6.
				if(Camera.main.aspect>0f && Camera.main.aspect < 0.6f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 4.25f;
					createdPlatform.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
				} else if(Camera.main.aspect>= 0.6f && Camera.main.aspect < 0.65f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 4.9f;
					createdPlatform.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
				} else if(Camera.main.aspect>= 0.65f && Camera.main.aspect < 0.7f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 5.25f;
					createdPlatform.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
				} else if(Camera.main.aspect>= 0.7f && Camera.main.aspect < 0.77f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 6f;
					createdPlatform.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
				} else if(Camera.main.aspect>= 0.77f){
					createdPlatform.GetComponent<PlatformMoverController>().platformMovingDistance = 6.5f;
					createdPlatform.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
				}
				//SMALL
				createdPlatform.GetComponent<PlatformMoverController>().SetSprite(index);
				createdPlatform.GetComponent<BoxCollider2D>().size = new Vector2(3.35f, createdPlatform.GetComponent<BoxCollider2D>().size.y);

			}
				//Set platform parameters
			createdPlatform.GetComponent<PlatformMoverController>().direction = direction;
			float randomMoveSpeed;	
			//ChangeSpeed
			if(GlobalVariables.score < 192)
			{
				randomMoveSpeed = Random.Range(3f, 5f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=1f;
					// Every branch records the final speed so the next spawn compares against it.
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			} else if(GlobalVariables.score >= 192 && GlobalVariables.score < 384)
			{
				randomMoveSpeed = Random.Range(3f, 5.6f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					// In this tier a faster roll is pushed up by only 0.6, while a slower one
					// still drops by 1.
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=0.6f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			}	else if(GlobalVariables.score >= 384 && GlobalVariables.score < 576)
			{
				randomMoveSpeed = Random.Range(3.4f, 6f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			}	else if(GlobalVariables.score >= 576 && GlobalVariables.score < 768)
			{
				randomMoveSpeed = Random.Range(3.4f, 6.6f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			}else if(GlobalVariables.score >= 765 && GlobalVariables.score < 960)
			{
				randomMoveSpeed = Random.Range(3.8f, 7.2f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			}	else if(GlobalVariables.score >= 960 && GlobalVariables.score < 1152)
			{
				randomMoveSpeed = Random.Range(3.8f, 7.8f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			}	else if(GlobalVariables.score >= 1152 && GlobalVariables.score < 1344)
			{
				randomMoveSpeed = Random.Range(4.2f, 8.6f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			}else {
				// Scores of 1344 and above all use this top range.
				randomMoveSpeed = Random.Range(4.6f, 9.2f);
				createdPlatform.GetComponent<PlatformMoverController>().moveSpeed = randomMoveSpeed;
				if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed +=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				} else if(createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed > -1.5f && createdPlatform.GetComponent<PlatformMoverController>().moveSpeed - GlobalVariables.lastPlatformSpeed < 0)
				{
					createdPlatform.GetComponent<PlatformMoverController>().moveSpeed -=1f;
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}else {
					GlobalVariables.lastPlatformSpeed = createdPlatform.GetComponent<PlatformMoverController>().moveSpeed;
				}
			}
            // Set after spawning so later entries skip the whole block above.
            platformCreated = true;
            // Runs once per platform, together with its single spawn.
            levelManager.GetComponent<LevelManager>().ChangeScore();
        }
        // Only the first entry starts the 14-second lifetime; later entries leave it alone, so
        // leaving and landing again does not restart the countdown.
        if (timeToLive == 9999f)
        {
            timeToLive = 14f;
        }
		//if collides with groundCheck move deathCollider
		if (col.name == "GroundCheck") {
			// Compares the collider's object name, not its tag, before moving the DeathCollider
			// under the player.
			players = GameObject.FindGameObjectsWithTag("Player");
			colliders = GameObject.FindGameObjectsWithTag("DeathCollider");
			colliders [0].transform.position = new Vector2 (colliders [0].transform.position.x, players [0].transform.position.y - 7f);
		}
		// Every trigger entry, from any collider, makes this platform the one PlayerControlls
		// carries the player with.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControlls> ().activePlatform = transform.gameObject;
    }

	public void OnTriggerExit2D(Collider2D col){
		//set delay so that player can jump from platform without problems
		if (col.name == "GroundCheck") {	
			players = GameObject.FindGameObjectsWithTag("Player");
			players[0].GetComponent<PlayerControlls>().grounded = false;
			// An exit within 0.02 seconds of the spawn leaves the platform in place, so a landing
			// that briefly touches and leaves the trigger does not remove it.
			if(timeSpentOnPlatform > 0.0200f){
				if(PlayerPrefs.GetInt ("Sound") == 1 && SoundManager.tooLongStandingSound.isPlaying)
				{
					SoundManager.tooLongStandingSound.Stop();
					// Set to the same large value used at timer expiry and on a jump whenever the
					// warning sound is stopped.
					GlobalVariables.platformDestroyTime = 9.999999e+06f;
				}
				gameObject.animation.Play ("PlatformDisappear");
			}
		}
	}

	/// <summary>
	/// PlayerControlls calls this on every platform while the player rises, so it can jump up
	/// through them.
	/// </summary>
	public void MoveColliderOut(){
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
	}

	/// <summary>
	/// PlayerControlls calls this on every platform while the player falls, so it lands on them.
	/// </summary>
	public void MoveColliderIn(){
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
	}

    public void SetSprite(int index)
    {
        // An index outside 0 to 11 matches no case and leaves the current sprite unchanged.
        switch (index)
        {
			case(0):
				platformSprite.sprite = platformTypeOne;
				break;
			case(1):
				platformSprite.sprite = platformTypeTwo;
				break;
			case (2):
				platformSprite.sprite = platformTypeThree;
                break;
            case (3):
                platformSprite.sprite = platformTypeFour;
                break;
            case (4):
                platformSprite.sprite = platformTypeFive;
                break;
            case (5):
                platformSprite.sprite = platformTypeSix;
                break;
            case (6):
                platformSprite.sprite = platformTypeSeven;
                break;
            case (7):
                platformSprite.sprite = platformTypeEight;
                break;
            case (8):
                platformSprite.sprite = platformTypeNine;
                break;
			case (9):
				platformSprite.sprite = platformTypeTen;
				break;
			case (10):
				platformSprite.sprite = platformTypeEleven;
				break;
			case (11):
				platformSprite.sprite = platformTypeTwelve;
				break;
		}
	}

    public void Destroy()
    {
        // This call passes an argument, so it resolves to Object.Destroy rather than recursing
        // into this parameterless method.
        Destroy(gameObject);
    }

}
