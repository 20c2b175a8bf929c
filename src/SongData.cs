using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A song as an asset: shared by the menu's and the game's Playlist.
/// </summary>
public class SongData : ScriptableObject
{
	public string Name;
	public string Band;
	public float BeatsPerMinute;
	public AudioClip BackgroundTrack;
	/// <summary>
	/// Note times and lengths are in beats, in the order they are played.
	/// </summary>
	public List<Note> Notes = new List<Note>();
}
