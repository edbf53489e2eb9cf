/*
 * Waits delay seconds, 3 by default, after Start and then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class DontDestroyOnLoad : MonoBehaviour {

	float delay = 3;

	IEnumerator Start () {
		yield return new WaitForSeconds(delay);
		Application.LoadLevel ("MainMenu");
	}
}
