/*
 * Runs one song of a lane-based note-hitting game. Start reads the song index from PlayerPrefs,
 * takes lane colours from the string buttons, and StartPlaying builds one hidden note object per
 * song note before the SongPlayer starts. While the song plays, Update clears the per-string hit
 * and miss flags each frame. UpdateNotes then slides each note toward z = 0 from its beat time,
 * scores presses that land in the timing zones and counts notes that pass unhit. Score and
 * counters live in fields read through the getters, and coroutines drive the countdown, combo
 * text, held-note trails and hit effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuitarGameplay : MonoBehaviour
{
	public GameObject NotePrefab;
	public SongData[] Playlist;
	public Material m1;
	
	public GameObject touchfx_green;
	public GameObject touchfx_red;
	public GameObject touchfx_yellow;
	public GameObject touchfx_blue;
	public GameObject touchfx_purple;
	
	public GameObject pressfx_green;
	public GameObject pressfx_red;
	public GameObject pressfx_yellow;
	public GameObject pressfx_blue;
	public GameObject pressfx_purple;
	
	public GameObject[] fakenote;
	
	public GameObject songbg;
	public Texture2D[] zSongCover;
	
	public UILabel label_text;
	public UILabel label_combo;
	
	public GameObject panel_result;
	public GameObject btnBack2Menu;
	
	public PopTextBehaviour[] zPerfectText;
	public PopTextBehaviour[] zGoodText;
	public PopTextBehaviour[] zMissText;
	
	public GameObject[] zStringButtons;
	
	private TouchControl touchcontrol;
	private SongPlayer Player;
	/// <summary>
	/// One entry per song note, in the same order as Player.Song.Notes, so a list index doubles as
	/// a note index everywhere below.
	/// </summary>
	private List<GameObject> NoteObjects;
	private Color[] Colors;

	private float Score;
	private float Streak;
	private float MaxStreak;
	private float NumNotesHit;
	private float NumNotesMissed;
	
	private int NumNotesPerfect;
	private int NumNotesGood;
	private int NumNotesMiss;
	
	private float Multiplier = 1;
	
	/// <summary>
	/// Sized to TouchControl.NumStrings and cleared at the start of every played frame, so a single
	/// press can score at most one note and log at most one miss per string per frame.
	/// </summary>
	private bool[] HasHitNoteOnStringIndexThisFrame;
	private bool[] HasMissedNoteOnStringIndexThisFrame;
	
	private int currSongIndex;
	
	private bool gamepause = false;
	
	void Start ()
	{
		gamepause = false;
		
		if(btnBack2Menu)
		{
			UIEventListener.Get(btnBack2Menu).onClick = OnBack2MenuBtnClick;
		}
		
		touchcontrol = GameObject.Find("Guitar").GetComponent<TouchControl>();	
		Player = this.GetComponent<SongPlayer>();
		NoteObjects = new List<GameObject>();
		HasHitNoteOnStringIndexThisFrame = new bool[TouchControl.NumStrings];	
		HasMissedNoteOnStringIndexThisFrame = new bool[TouchControl.NumStrings];
		
		// Must run before StartPlaying, because InstantiateNoteFromPrefab and CreateTrailObject
		// read Colors for each note's tint.
		UpdateColorsArray();
		
		currSongIndex = PlayerPrefs.GetInt("songindex");
		setSongUIInfo();
		
		StartPlaying(currSongIndex);
		
		FadeInOutBehaviour.method_FadeIn(0.6f, Color.white);
	}
	
	void Update ()
	{
		// Once paused by Escape, Update does nothing more while the fade and scene load run.
		if(gamepause) return;
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			gamepause = true;
			StopCountdown();
			Player.Pause();
			StartCoroutine( gotoMenu() );
		}
		else if (Player.IsPlaying())
		{
			ResetHasHitNoteOnStringIndexArray();
			
			UpdateNotes();
			
			UpdateGuiScore();
			UpdateGuiMultiplier();
		}
	}
	
	private IEnumerator gotoMenu()
	{
		FadeInOutBehaviour.method_FadeOut(0.6f, Color.white);
		
		yield return new WaitForSeconds(0.6f);
		// Loaded 0.6 seconds after the fade starts, so the 0.6-second fade-out finishes first.
		Application.LoadLevelAsync(1);
	}

	public void UpdateColorsArray()
	{
		// Rebuilt only when missing or sized for a different string count; otherwise the existing
		// array is overwritten in place.
		if (Colors == null || Colors.Length != TouchControl.NumStrings)
			Colors = new Color[TouchControl.NumStrings];

		for (int i = 0; i < TouchControl.NumStrings; i++)
		{
			GameObject stringButton = GameObject.Find("StringButton" + (i+1));
			Color color = stringButton.GetComponent<StringButton>().color1;
			
			Colors[i] = color;
			
			stringButton.transform.Find("Socket").renderer.sharedMaterial.color = color;
			
			if(fakenote[i])
			{
				fakenote[i].renderer.sharedMaterial.SetColor("_Color", Colors[i]);
			}
		}
	}
	
	/// <summary>
	/// The order matters: counters reset, the song is set so CreateNoteObjects can read
	/// Player.Song.Notes, and only then does playback start.
	/// </summary>
	public void StartPlaying(int playlistIndex)
	{
		ResetGameStateValues();
		SetInGameUserInterfaceVisibility(true);
		Player.SetSong(Playlist[playlistIndex]);
		CreateNoteObjects();
		Player.Play();
		// Started by name so StopCountdown can stop it with StopCoroutine("DisplayCountdown"),
		// because Unity's string overload only stops coroutines started by name.
		if (label_text)
			StartCoroutine("DisplayCountdown");
	}
	
	public void StopPlaying()
	{
		SetInGameUserInterfaceVisibility(false);
		DestroyNoteObjects();
		// This also ends any running trail, effect and text coroutines.
		StopAllCoroutines();
	}

	private void SetInGameUserInterfaceVisibility(bool show)
	{
	}
	
	private void CreateNoteObjects()
	{		
		NoteObjects.Clear();
		
		for (int i = 0; i < Player.Song.Notes.Count; i++)
		{
			GameObject currentNote = InstantiateNoteFromPrefab(Player.Song.Notes[i].StringIndex);
			// The returned trail is not kept; it is later found again by its child name "Trail".
			CreateTrailObject(currentNote, Player.Song.Notes[i]);
			currentNote.renderer.enabled = false;
			currentNote.SetActive(false);
			NoteObjects.Add(currentNote);
		}
	}

	private GameObject InstantiateNoteFromPrefab(int stringIndex)
	{
		GameObject noteObject = Instantiate(NotePrefab, GetStartPosition(stringIndex), Quaternion.identity) as GameObject;
		noteObject.renderer.material.SetColor("_Color", Colors[stringIndex]);
		noteObject.transform.Rotate(new Vector3(-90, 0, 0));

		return noteObject;
	}
	
	private GameObject CreateTrailObject(GameObject noteObject, Note note)
	{
		if (note.Length == 0)
			return null;
		
		GameObject trailObject;
		
		trailObject= GameObject.CreatePrimitive(PrimitiveType.Plane);
		
		Destroy(trailObject.GetComponent<MeshCollider>());
		
		// A Unity plane primitive is 10 units long, so a z scale of 0.33 per beat gives 3.3 units
		// per beat, close to the 20/6 units a note travels per beat in UpdateNotePosition. For
		// example, a 3-beat note gets scale 0.99, about 9.9 units.
		float beats = 0.33f * note.Length;
		
		trailObject.transform.localScale = new Vector3(0.03f, 1, beats);
		trailObject.transform.parent = noteObject.transform;
		// Offsetting the plane by half its length along the note's local y puts one end of the
		// trail at the note itself.
		trailObject.transform.localPosition = new Vector3(0, -10 * beats / 2, 0.01f);
		trailObject.renderer.material = this.m1;
		trailObject.renderer.material.SetColor("_Color", Colors[note.StringIndex] * 0.7f);
		trailObject.renderer.enabled = false;
		trailObject.name = "Trail";
		
		return trailObject;
	}
	
	private void DestroyNoteObjects()
	{
		for (int i = 0; i < NoteObjects.Count; i++)
			Destroy(NoteObjects[i]);
		NoteObjects.Clear();
	}
	
	/// <summary>
	/// Waits half a beat, then shows 3, 2 and 1 for one beat each, with each number fading over its
	/// last 0.4 beat.
	/// </summary>
	IEnumerator DisplayCountdown()
	{
		yield return new WaitForSeconds( MyMath.BeatsToSeconds(0.5f, Player.Song.BeatsPerMinute) );
		yield return StartCoroutine(DisplayText("3", 1.0f, 0.4f));
		yield return StartCoroutine(DisplayText("2", 1.0f, 0.4f));
		yield return StartCoroutine(DisplayText("1", 1.0f, 0.4f));
	}

	IEnumerator DisplayText(string text, float duration, float fade = 0)
	{
		label_text.text = text;
		
		Color newColor = label_text.color;
		newColor.a = 1;
		label_text.color = newColor;
		


		// Durations are in beats and are converted to seconds at the song's tempo, so the timing
		// follows the song's BPM.
		yield return new WaitForSeconds( MyMath.BeatsToSeconds(duration-fade, Player.Song.BeatsPerMinute) );
		
		float fadeTime = MyMath.BeatsToSeconds(fade, Player.Song.BeatsPerMinute);
		float totalFadeTime = fadeTime;
		
		// The fade stops early if some other text has replaced the label, and then the label is
		// left alone.
		while (fadeTime > 0 && label_text.text == text)
		{
			newColor = label_text.color;
			newColor.a = fadeTime/totalFadeTime;
			label_text.color = newColor;
			
			fadeTime -= Time.deltaTime;
			yield return null;
		}
		
		if (label_text.text == text)
			label_text.text = string.Empty;
	}
	
	private void StopCountdown()
	{
		StopCoroutine("DisplayCountdown");
		if(label_text)
		{
			label_text.text = string.Empty;
		}
	}

	private void ResetHasHitNoteOnStringIndexArray()
	{
		for (int i = 0; i < TouchControl.NumStrings; i++)
		{
			HasHitNoteOnStringIndexThisFrame[i] = false;
			HasMissedNoteOnStringIndexThisFrame[i] = false;
		}
	}
	
	/// <summary>
	/// Hit and miss are both checked for every note in one pass; because a hit note is hidden
	/// first, WasNoteMissed then fails its renderer check, so a note is never counted both ways in
	/// the same frame.
	/// </summary>
	private void UpdateNotes()
	{
		for (int i = 0; i < NoteObjects.Count; i++)
		{
			UpdateNotePosition(i);

			if (IsNoteHit(i))
			{
				HideNote(i);
				
				Score += 10 * Multiplier;

				Streak++;
				NumNotesHit++;
				
				if (Streak > MaxStreak)
					MaxStreak = Streak;
				
				UpdateGuiCombo();
				
				// Notes with a length become held notes that keep scoring through TrailHitRoutine;
				// notes without one only get a short particle burst.
				if (Player.Song.Notes[i].Length > 0)
				{
					StartTrailHitRoutineForNote(i);
				}
				else
				{
					ShowFireParticlesForNote(i);
				}
			}
			
			if (WasNoteMissed(i))
			{
				HideNote(i);
				
				Streak = 0;
				Multiplier = 1;
				
				NumNotesMissed++;
			}
		}
	}
	
	private void StartTrailHitRoutineForNote(int index)
	{
		GameObject trailObject = NoteObjects[index].transform.Find("Trail").gameObject;
		StartCoroutine(TrailHitRoutine(index, trailObject));
	}
	
	/// <summary>
	/// Shrinks the trail of a held note while its string stays pressed, adding 10 × Multiplier
	/// points per second held, and shows the string's press effect and fake note only while the
	/// hold lasts.
	/// </summary>
	private IEnumerator TrailHitRoutine(int noteIndex, GameObject trail)
	{
		Note note = Player.Song.Notes[noteIndex];
		
		GameObject fx1 = null;
		
		switch(note.StringIndex)
		{
			case 0:
			fx1 = pressfx_green;
			break;
			case 1:
			fx1 = pressfx_red;
			break;
			case 2:
			fx1 = pressfx_yellow;
			break;
			case 3:
			fx1 = pressfx_blue;
			break;
			case 4:
			fx1 = pressfx_purple;
			break;
		}
		if(fakenote[note.StringIndex])
		{
			fakenote[note.StringIndex].SetActive(true);
		}
		if(fx1)
		{
			fx1.SetActive(true);
		}
	
		Vector3 trailScale = trail.transform.localScale;
		Vector3 trailPosition = trail.transform.localPosition;
		
		// The hold ends when the button is released or when the current beat reaches half a beat
		// before the tail's end time.
		while (touchcontrol.IsButtonPressed(note.StringIndex) && Player.GetCurrentBeat(false) + 0.5f <= note.Time + note.Length)
		{
			// The 0.5-beat offset lines up with the end condition. For example, with Time 10 and
			// Length 2 at beat 10, progress is (0.5 + 10 − 10) / 2 = 0.25, so the trail keeps 75%
			// of its length.
			float progress = Mathf.Clamp01((0.5f + Player.GetCurrentBeat(false) - note.Time) / note.Length);
			
			trail.transform.localScale = new Vector3(trailScale.x, trailScale.y, trailScale.z * (1-progress));
			// The trail's local y offset grows by the same fraction as its length shrinks.
			trail.transform.localPosition = new Vector3(trailPosition.x, trailPosition.y + trailPosition.y * progress, trailPosition.z);
			
			if (progress > 0)
			{
				Score += 10 * Multiplier * Time.deltaTime;
			}
			
			yield return null;
		}
		
		trail.renderer.enabled = false;
		
		if(fakenote[note.StringIndex])
		{
			fakenote[note.StringIndex].SetActive(false);
		}
		if(fx1)
		{
			fx1.SetActive(false);
		}
	}
	
	private void ShowFireParticlesForNote(int index)
	{
		StartCoroutine(ShowFireParticles(Player.Song.Notes[index].StringIndex));
	}
	
	private IEnumerator ShowFireParticles(int stringIndex)
	{
		GameObject fx1 = null;
		
		switch(stringIndex)
		{
			case 0:
			fx1 = touchfx_green;
			break;
			case 1:
			fx1 = touchfx_red;
			break;
			case 2:
			fx1 = touchfx_yellow;
			break;
			case 3:
			fx1 = touchfx_blue;
			break;
			case 4:
			fx1 = touchfx_purple;
			break;
		}

		if(fx1)
		{
			// Turning the effect off for one frame before turning it on restarts it even if an
			// earlier burst on the same string is still active.
			fx1.SetActive(false);
			
			yield return null;
		
			fx1.SetActive(true);
			
			yield return new WaitForSeconds(0.2f);
		
			fx1.SetActive(false);
		}
	}
	
	private void HideNote(int index)
	{
		NoteObjects[index].renderer.enabled = false;
	}
	
	private bool IsNoteHit(int index)
	{
		Note note = Player.Song.Notes[index];

		// The checks run in order: a fresh press on this note's string, no earlier hit on that
		// string this frame, and the note still visible, so already-hit or missed notes can't
		// score again.
		if (!touchcontrol.WasButtonJustPressed(note.StringIndex))
			return false;
		if (HasHitNoteOnStringIndexThisFrame[note.StringIndex])
			return false;
		if (!NoteObjects[index].renderer.enabled)
			return false;

		// The perfect zone is z between 0.95 and 2.4; the good zone widens it by 0.5 on each side,
		// to 0.45–2.9. Both lie before z = 0, where a note counts as missed.
		if (IsInPerfectHitZone(NoteObjects[index]))
		{
			HasHitNoteOnStringIndexThisFrame[note.StringIndex] = true;
			NumNotesPerfect++;
			
			StartPopText(0, note.StringIndex);
			
			return true;
		}
		else if(IsInGoodHitZone(NoteObjects[index]))
		{
			HasHitNoteOnStringIndexThisFrame[note.StringIndex] = true;
			NumNotesGood++;
			
			StartPopText(1, note.StringIndex);
			
			return true;
		}
		
		// A press out of time counts one miss on its string, however many of its notes are showing.
		if (HasMissedNoteOnStringIndexThisFrame[note.StringIndex])
			return false;
		HasMissedNoteOnStringIndexThisFrame[note.StringIndex] = true;
		NumNotesMiss++;
		
		StartPopText(2, note.StringIndex);
		
		return false;
	}
	
	/// <summary>
	/// A note counts as missed once it reaches or passes z = 0, its beat time, while still visible;
	/// hidden notes are never counted again.
	/// </summary>
	private bool WasNoteMissed(int index)
	{
		if (NoteObjects[index].transform.position.z > 0)
			return false;
		if (!NoteObjects[index].renderer.enabled)
			return false;

		return true;
	}
	
	private void StartPopText(int type, int index)
	{
		switch(type)
		{
			case 0:
			if(index >= 0 && index < zPerfectText.Length)
			{
				zPerfectText[index].StartPop();
			}
			break;
			
			case 1:
			if(index >= 0 && index < zGoodText.Length)
			{
				zGoodText[index].StartPop();
			}
			break;
			
			case 2:
			if(index >= 0 && index < zMissText.Length)
			{
				zMissText[index].StartPop();
			}
			break;
		}
	}
	
	private void ResetGameStateValues()
	{
		Score = 0;
		Multiplier = 1;

		Streak = 0;
		MaxStreak = 0;
		
		NumNotesMissed = 0;
		NumNotesHit = 0;
		
		NumNotesPerfect = 0;
		NumNotesGood = 0;
		NumNotesMiss = 0;
	}

	private void UpdateNotePosition(int index)
	{
		Note note = Player.Song.Notes[index];
		
		// A note becomes active 6 beats before its time, and from then on it is repositioned every
		// frame, including after it is hidden.
		if (note.Time < Player.GetCurrentBeat(false) + 6)
		{
			if (!NoteObjects[index].activeSelf)
			{
				NoteObjects[index].SetActive(true);
				NoteObjects[index].renderer.enabled = true;
				
				if (Player.Song.Notes[index].Length > 0)
				{
					NoteObjects[index].transform.Find("Trail").renderer.enabled = true;
				}
			}

			// Maps the beats remaining to a distance along the 20-unit neck. For example, a note
			// at beat 10 when the current beat is 7 gives (10 − 7) / 6 = 0.5, so z = 10; at beat
			// 10 itself, z = 0.
			float lerpValue = (note.Time - Player.GetCurrentBeat(false)) / 6;
			Vector3 notePosition = NoteObjects[index].transform.position;
			notePosition.z = lerpValue * GetGuitarNeckLength();
			NoteObjects[index].transform.position = notePosition;
		}
	}

	private void UpdateGuiScore()
	{
	}
	
	private void UpdateGuiMultiplier()
	{
		// Rises by one every 10 streak and is held between 1 and 10. Streak 0 gives ceil(0) = 0,
		// raised to 1; streak 11 gives 2; streak 150 gives 15, capped at 10. Because it runs after
		// UpdateNotes, a changed streak affects scoring from the next frame.
		Multiplier = Mathf.Ceil(Streak/10);

		Multiplier = Mathf.Clamp(Multiplier, 1, 10);
	}
	
	private void UpdateGuiCombo()
	{
		if(label_combo)
		{
			string text = "combo x " + Streak;
			StartCoroutine(DisplayCombo(text, 1.0f, 0.4f));
		}
	}
	
	/// <summary>
	/// Each hit starts a new copy, and the older copies see the label text change and stop without
	/// clearing it, so only the newest combo text fades out.
	/// </summary>
	IEnumerator DisplayCombo(string text, float duration, float fade = 0)
	{
		label_combo.text = text;
		
		Color newColor = label_combo.color;
		newColor.a = 1;
		label_combo.color = newColor;

		yield return new WaitForSeconds( MyMath.BeatsToSeconds(duration-fade, Player.Song.BeatsPerMinute) );
		
		float fadeTime = MyMath.BeatsToSeconds(fade, Player.Song.BeatsPerMinute);
		float totalFadeTime = fadeTime;
		
		while (fadeTime > 0 && label_combo.text == text)
		{
			newColor = label_combo.color;
			newColor.a = fadeTime/totalFadeTime;
			label_combo.color = newColor;
			
			fadeTime -= Time.deltaTime;
			yield return null;
		}
		
		if (label_combo.text == text)
		{
			label_combo.text = string.Empty;
			newColor.a = 0;
			label_combo.color = newColor;
		}
	}
	
	/// <summary>
	/// Hides every assigned string button and shows the result panel.
	/// </summary>
	public void OnSongFinished()
	{
		for (int i=zStringButtons.Length, n=0; n<i; n++)
		{
			if(zStringButtons[n])
			{
				zStringButtons[n].SetActive(false);
			}
		}
		
		if(panel_result)
		{
			panel_result.SetActive(true);
		}
	}
	
	private void OnBack2MenuBtnClick(GameObject button)
	{
		if(button.name.Equals("Btn_Back2Menu"))
		{
			StopPlaying();
			
			StartCoroutine( gotoSongMenu() );
		}
	}
	
	private IEnumerator gotoSongMenu()
	{
		FadeInOutBehaviour.method_FadeOut(0.6f, Color.white);
		
		yield return new WaitForSeconds(0.6f);
		Application.LoadLevelAsync(1);
	}

	/// <summary>
	/// Rebuilds the colours on demand if they haven't been built yet or the string count has
	/// changed.
	/// </summary>
	public Color GetColor(int index)
	{
		if (Colors == null  ||  Colors.Length != TouchControl.NumStrings)
			UpdateColorsArray();

		return Colors[index];
	}
	
	public string GetSongName()
	{
		if (currSongIndex >= 0 && currSongIndex < Playlist.Length)
		{
			return Playlist[currSongIndex].Name;
		}
		return string.Empty;
	}
	
	public float GetScore()
	{
		return Score;
	}
	
	public float GetMaximumStreak()
	{
		return MaxStreak;
	}
	
	public float GetNumNotesHit()
	{
		return NumNotesHit;
	}
	
	public float GetNumNotesMissed()
	{
		return NumNotesMissed;
	}
	
	public int GetNumNotesPerfect()
	{
		return NumNotesPerfect;
	}
	
	public int GetNumNotesGood()
	{
		return NumNotesGood;
	}
	
	public int GetNumNotesMiss()
	{
		return NumNotesMiss;
	}
	
	/// <summary>
	/// Lanes sit 0.9 units apart, from x = −1.8 to 1.8, at the far end of the neck (z = 20); any
	/// other index falls back to x = 0.
	/// </summary>
	private Vector3 GetStartPosition(int stringIndex)
	{
		Vector3 startPosition = Vector3.zero;
		
		startPosition.y = 0f;
		startPosition.z = GetGuitarNeckLength();
		
		switch(stringIndex)
		{
			case 0:
			startPosition.x = -1.8f;
			break;
			
			case 1:
			startPosition.x = -0.9f;
			break;
			
			case 2:
			startPosition.x = 0f;
			break;
			
			case 3:
			startPosition.x = 0.9f;
			break;
			
			case 4:
			startPosition.x = 1.8f;
			break;
		}
		
		return startPosition;
	}
	
	private bool IsInPerfectHitZone(GameObject note)
	{
		return (note.transform.position.z < GetHitZoneBeginning() && note.transform.position.z > GetHitZoneEnd());
	}
	
	private bool IsInGoodHitZone(GameObject note)
	{
		return (note.transform.position.z < (GetHitZoneBeginning()+0.5f) && note.transform.position.z > (GetHitZoneEnd()-0.5f));
	}
	
	private float GetHitZoneBeginning()
	{
		return 2.4f;
	}
	
	private float GetHitZoneEnd()
	{
		return 0.95f;
	}

	private float GetGuitarNeckLength()
	{
		return 20f;
	}
	
	private void setSongUIInfo()
	{
		if(songbg && currSongIndex < zSongCover.Length)
		{
			songbg.renderer.material.mainTexture = zSongCover[currSongIndex];
		}
	}
}
