using UnityEngine;

/// <summary>
/// Plays a song's track through the AudioSource beside it and counts its beats. When the track ends, it
/// tells GuitarGameplay on the same object that the song is finished.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SongPlayer : MonoBehaviour
{
	public SongData Song;
	
	private AudioSource Audio;
	private bool Playing;
	private bool Paused;
	
	void Awake()
	{
		Audio = GetComponent<AudioSource>();
	}
	
	void Update()
	{
		// A paused track is not finished, so only a track that stopped by itself ends the song.
		if (Playing && !Paused && !Audio.isPlaying)
		{
			Playing = false;
			GetComponent<GuitarGameplay>().OnSongFinished();
		}
	}
	
	public void SetSong(SongData song)
	{
		Song = song;
		Audio.clip = song.BackgroundTrack;
	}
	
	public void Play()
	{
		Audio.Play();
		Playing = true;
		Paused = false;
	}
	
	public void Pause()
	{
		Audio.Pause();
		Paused = true;
	}
	
	public bool IsPlaying()
	{
		return Audio.isPlaying;
	}
	
	/// <summary>
	/// The beat that the track has reached; wholeBeat rounds it down to the beat it is in.
	/// </summary>
	public float GetCurrentBeat(bool wholeBeat)
	{
		float beat = MyMath.SecondsToBeats(Audio.time, Song.BeatsPerMinute);
		
		return wholeBeat ? Mathf.Floor(beat) : beat;
	}
}
