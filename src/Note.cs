/*
 * Serializable record of one note's time, string index and length.
 */
using UnityEngine;

[System.Serializable]
public class Note
{
	public float Time;
	public int StringIndex;
    public float Length;
}
