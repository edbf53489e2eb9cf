/*
 * Plays the DayToNight clip forward from its start for day, or backward from its end otherwise,
 * with the matching sound when the Sound setting is 1.
 */
using UnityEngine;

public class SetBackground : MonoBehaviour {

    public void ChangeBackground(bool day)
    {
        if (day)
        {
            animation["DayToNight"].speed = 1f;
            animation["DayToNight"].normalizedTime = 0f;
            animation.Play();
			if(PlayerPrefs.GetInt ("Sound") == 1)
			{
				SoundManager.dayToNightChange.Play();
			}
        } else
        {
            // A negative speed started at normalized time 1 runs the same clip in reverse, from
            // night back to day.
            animation["DayToNight"].speed = -1f;
            animation["DayToNight"].normalizedTime = 1f;
            animation.Play();
			if(PlayerPrefs.GetInt ("Sound") == 1)
			{
				SoundManager.nightToDayChange.Play();
			}
        }
    }
}
