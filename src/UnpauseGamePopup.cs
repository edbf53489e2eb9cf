/*
 * Resumes the game by restoring time scale 1, clearing the paused flag and re-enabling the
 * player's control script, with the player found by tag in Awake.
 */
using UnityEngine;

public class UnpauseGamePopup : MonoBehaviour
{
	private GameObject player;
	
	void Awake(){
		player = GameObject.FindGameObjectWithTag ("Player");
	}
    public void UnpauseGame()
    {
        Time.timeScale = 1;
		GlobalVariables.gamePaused = false;
		player.GetComponent<PlayerControlls> ().enabled = true;
    }
}
