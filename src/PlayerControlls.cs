/*
 * Controls the player: it scales itself to the camera aspect, switches every platform's collider
 * by vertical velocity, carries the player sideways with activePlatform while grounded, and jumps
 * on a mouse press. grounded and activePlatform are also written by PlatformMoverController
 * triggers, so both classes share that state.
 */
using UnityEngine;

public class PlayerControlls : MonoBehaviour
{
    public float jumpForce;
    public bool grounded;
    public Transform groundCheck;
    public float groundRadius;
    public LayerMask whatIsGround;
    public GameObject activePlatform;
    public float deltaX;

    private Animator anim;
    private GameObject[] platforms;

    void Start() {
        grounded = true;
        GlobalVariables.dead = false;
        activePlatform = null;
        anim = GetComponent<Animator>();
        // Narrower screens get a smaller player, from 0.4 below aspect 0.65 up to 0.5 from aspect
        // 0.7.
        if (Camera.main.aspect < 0.65f) {
            gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        } else if (Camera.main.aspect >= 0.65f && Camera.main.aspect < 0.7f) {
            gameObject.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
        } else if (Camera.main.aspect >= 0.7f) {
            gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
    }

    void Update() {
        platforms = GameObject.FindGameObjectsWithTag("Platform");
        //if falling down turn off colliders, if rizeing up turn on collider
        if (gameObject.rigidbody2D.velocity.y < 0f) {
            for (int i = 0; i < platforms.Length; i++) {
                platforms[i].GetComponent<PlatformMoverController>().MoveColliderIn();
            }
        } else if (gameObject.rigidbody2D.velocity.y > 0f) {
            for (int i = 0; i < platforms.Length; i++) {
                platforms[i].GetComponent<PlatformMoverController>().MoveColliderOut();
            }
        }
        //Find Active platform, and move player with it
        if (grounded) {
            Vector2 newPos = rigidbody2D.transform.position;
            if (activePlatform != null) {
                // Only x follows the platform, offset by deltaX; y is left to physics.
                newPos.x = activePlatform.transform.position.x+ deltaX;
            }
            rigidbody2D.transform.position = newPos;
        }
        //jump animation
        anim.SetBool("Grounded", grounded);
        if (Input.GetMouseButtonDown(0) && grounded && GlobalVariables.gameStarted && !GlobalVariables.gamePaused) {
            Vector2 jump = rigidbody2D.velocity;
            // Adds to the current vertical velocity instead of replacing it.
            jump.y += jumpForce;
            rigidbody2D.velocity = jump;
            grounded = false;
            anim.SetTrigger("Jump");
			//play sounds
			if(PlayerPrefs.GetInt ("Sound") == 1){
				SoundManager.jump.Play();
			}
			if(PlayerPrefs.GetInt ("Sound") == 1 && SoundManager.tooLongStandingSound.isPlaying)
			{
				SoundManager.tooLongStandingSound.Stop();
				GlobalVariables.platformDestroyTime = 9.999999e+06f;
			}
			// A persistent counter that carries over between sessions through PlayerPrefs.
			PlayerPrefs.SetInt("TotalJumps",PlayerPrefs.GetInt("TotalJumps")+1);
			//play disappear animation on active platform
			if(activePlatform != null)
			{
				activePlatform.GetComponentInChildren<Animation>().Play("PlatformDisappear");
			}
			// Cleared so the carry step stops until a trigger sets a new platform.
			activePlatform = null;
		}
    }
}
