/*
 * Loads the MainMenu scene when this object's collider is clicked.
 */
using UnityEngine;

public class EndGameDaysClick : MonoBehaviour {
	void OnMouseDown()
	{
		Application.LoadLevel ("MainMenu");
	}
}
