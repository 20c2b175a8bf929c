/*
 * On enable, reads the results from the GuitarGameplay component on the "Guitar" object and writes
 * them to whichever NGUI labels are assigned. Perfect, good, miss and score go through
 * LerpFloatHandler. The hits-over-total label is set by a coroutine one second later. If no
 * gameplay component is found, no label is touched.
 */
using UnityEngine;
using System.Collections;

public class GameResultController : MonoBehaviour 
{

	public UILabel label_song;
	public UILabel label_perfect;
	public UILabel label_good;
	public UILabel label_miss;
	public UILabel label_hits;
	public UILabel label_score;

	private float numNotesHit;
	private float numNotesMissed;
	private float totalNotes;
	private int numNotesPerfect;
	private int numNotesGood;
	private int numNotesMiss;
	private float score;

	// Use this for initialization
	void OnEnable () 
	{
		// get guitar gameplay
		GuitarGameplay guitarGameplay = Method.GetGameObjectComponent<GuitarGameplay>( "Guitar" );
		
		if ( guitarGameplay )
		{
			// get results
			numNotesHit = guitarGameplay.GetNumNotesHit();
			numNotesMissed = guitarGameplay.GetNumNotesMissed();
			// The total is hit plus missed, so 42 hit and 8 missed later shows as "42 / 50".
			totalNotes = numNotesHit + numNotesMissed;
			numNotesPerfect = guitarGameplay.GetNumNotesPerfect();
			numNotesGood = guitarGameplay.GetNumNotesGood();
			numNotesMiss = guitarGameplay.GetNumNotesMiss();
			score = guitarGameplay.GetScore();

			// set song name
			if ( label_song )
			{
				label_song.text = guitarGameplay.GetSongName();
			}

			// set perfects
			if ( label_perfect )
			{
				LerpFloatHandler.GetInstance().NGUILabel_NumberShow( label_perfect, 1.0f, 0.0f, numNotesPerfect );
			}
			
			// set goods
			if ( label_good )
			{
				LerpFloatHandler.GetInstance().NGUILabel_NumberShow( label_good, 1.0f, 0.0f, numNotesGood );
			}

			// set miss
			if ( label_miss )
			{
				LerpFloatHandler.GetInstance().NGUILabel_NumberShow( label_miss, 1.0f, 0.0f, numNotesMiss );
			}

			// set hits
			StartCoroutine( showHitsTotal() );
			
			// update score
			if ( label_score )
			{
				// The score passes 2.3 as its first argument, where the three count labels pass
				// 1.0.
				LerpFloatHandler.GetInstance().NGUILabel_NumberShow( label_score, 2.3f, 0.0f, score );
			}
		}
	}
	
	/// <summary>
	/// The one-second wait matches the 1.0 given to the count labels. Deactivating the GameObject
	/// stops this coroutine before it sets the hits label.
	/// </summary>
	IEnumerator showHitsTotal ()
	{
		// wait for perfects/goods to count up
		yield return new WaitForSeconds( 1.0f );
		
		// set hits
		if ( label_hits )
		{
			label_hits.text = numNotesHit.ToString( "0" ) + " / " + totalNotes.ToString( "0" );
		}
	}
	
}
