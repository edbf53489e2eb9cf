/*
 * Holds game state in static fields shared by all scripts and scenes. Awake resets that state,
 * seeds missing PlayerPrefs keys with zero, and plays a fade-in followed by a fade-out 2.4 seconds
 * later. The first instance survives scene loads; later ones are destroyed.
 */
using UnityEngine;
using System;

public class GlobalVariables : MonoBehaviour {

	public static bool gameStarted = false;
	public static bool gamePaused;
	public static int score;

	public static bool dead;
	public static float lastPlatformSpeed;

	public static float platformDestroyTime;
	public static int gamesInSession = 0;
	public static GlobalVariables globalVariables;
	public static bool bannerShown;
	
	public Animator anim;
	
	void OnLevelWasLoaded(int level)
	{
	}

	void Awake ()
	{
		System.GC.Collect();
		
		anim = GameObject.Find ("FadeTranstitionHolder/AnimationHolder").GetComponent<Animator>();
		anim.SetTrigger ("FadeIn");
		Invoke ("FadeOut", 2.4f);
		
		if(globalVariables == null)
		{
			DontDestroyOnLoad(gameObject);
			globalVariables = this;
		}
		else if(globalVariables != this)
		{
			// Destroy takes effect later, so the resets below still run for a duplicate and clear
			// the shared statics again.
			Destroy (gameObject);
		}
		
		platformDestroyTime = 7000;
		gameStarted = false;
		gamePaused = false;
		dead = false;
		lastPlatformSpeed = 0;
		score = 0;

		bannerShown = false;
		
		if(!PlayerPrefs.HasKey("HighScore"))
			PlayerPrefs.SetInt("HighScore", 0);
		
		if(!PlayerPrefs.HasKey("MinjaIndex"))
			PlayerPrefs.SetInt("MinjaIndex", 0);
		
		if(!PlayerPrefs.HasKey("TotalJumps"))
			PlayerPrefs.SetInt("TotalJumps", 0);
		
		if(!PlayerPrefs.HasKey("TotalTime"))
			PlayerPrefs.SetFloat("TotalTime", 0.0f);
		
		if(!PlayerPrefs.HasKey("CheckPoint"))
			PlayerPrefs.SetInt("CheckPoint", 0);
		
		if(!PlayerPrefs.HasKey("TotalFalls"))
			PlayerPrefs.SetInt("TotalFalls", 0);
		
		// Score resumes from the saved checkpoint in hours: CheckPoint 3 gives 72, shown as three
		// days.
		score = PlayerPrefs.GetInt ("CheckPoint")*24;
	}
	
	void FadeOut ()
	{
		anim.SetTrigger ("FadeOut");
	}
}
