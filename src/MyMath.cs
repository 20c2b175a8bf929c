/*
 * Converts between seconds and beats at a tempo given in beats per minute.
 */
using UnityEngine;

public static class MyMath
{
	public static float SecondsToBeats(float seconds, float bpm)
	{
		return (seconds * bpm)/60.0f;
	}
	
	public static float BeatsToSeconds(float beats, float bpm)
	{
		return beats * 60 / bpm;
	}
	
}
