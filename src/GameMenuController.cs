/*
 * Runs the song-select screen. The left and right buttons step through Playlist with wrap-around.
 * Each step fades to white for 0.3 s, swaps the cover and labels while the screen is hidden, then
 * fades back. The start button saves the chosen index under "songindex" in PlayerPrefs and loads
 * scene 2 after a 0.6 s fade, and Escape fades and loads scene 0.
 */
using UnityEngine;
using System.Collections;

public class GameMenuController : MonoBehaviour {
    public GameObject btnStart;
    public GameObject btnLeft;
    public GameObject btnRight;
    public UITexture tex_cover;
    public UILabel label_song;
    public UILabel label_artist;
    public SongData[] Playlist;
    /// <summary>
    /// Cover textures, indexed in parallel with Playlist.
    /// </summary>
    public Texture2D[] zSongCover;

	private int currSongIndex;	
	/// <summary>
	/// Set on the first start click and never cleared here, so later clicks cannot start a second
	/// scene load.
	/// </summary>
	private bool btnclick;	
	
	// Use this for initialization
	void Start () {
		System.GC.Collect();
        btnclick = false;
        currSongIndex = 0;

        if (btnStart)
        {
            UIEventListener.Get(btnStart).onClick = OnStartBtnClick;
        }

        if (btnLeft)
        {
            UIEventListener.Get(btnLeft).onClick = OnLeftBtnClick;
        }
        
        if (btnRight)
        {
            UIEventListener.Get(btnRight).onClick = OnRightBtnClick;
        }
        
        setSongUIInfo();
        FadeInOutBehaviour.method_FadeIn(0.6f, Color.white);
    }

// Update is called once per frame
void Update () {
	if(Input.GetKeyDown(KeyCode.Escape))
		{
        	StartCoroutine(gotoStart());
		}
	}

    private void OnStartBtnClick(GameObject button)
    {
		if(button.name.Equals("Btn_Start") && btnclick == false)
		{
			btnclick = true;
        	StartCoroutine(gotoGame());
		}
    }

    private void OnLeftBtnClick(GameObject button)
    {
        if (button.name.Equals("Btn_Left"))
        {
            StartCoroutine(gotoLeft());
        }
    }

    private void OnRightBtnClick(GameObject button)
    {
        if (button.name.Equals("Btn_Right"))
        {
            StartCoroutine(gotoRight());
        }
    }

    void setSongUIInfo()
    {
        // A cover is only assigned when zSongCover has an entry for the index; otherwise the
        // previous texture stays.
        if (tex_cover && currSongIndex < zSongCover.Length)
        {
            tex_cover.mainTexture = zSongCover[currSongIndex];
        }

        if (label_song)
        {
            label_song.text = Playlist[currSongIndex].Name;
        }

        if (label_artist)
        {
            label_artist.text = Playlist[currSongIndex].Band;
        }
    }

    IEnumerator gotoLeft()
    {
        //** fade out
        FadeInOutBehaviour.method_FadeOut(0.3f, Color.white);
        // The wait equals the fade length, so the UI is swapped while the screen is fully white.
        yield return new WaitForSeconds(0.3f);

        //**  change song UI
        currSongIndex--;

        //** if go to the frist song , turn to last song
        if (currSongIndex < 0)
        {
            // Example with three songs: index 0 steps to -1 and wraps to 2.
            currSongIndex = Playlist.Length - 1;
        }

        setSongUIInfo();

        //** fade back
        FadeInOutBehaviour.method_FadeIn(0.3f, Color.white);
    }

    IEnumerator gotoRight()
    {
        //** fade out
        FadeInOutBehaviour.method_FadeOut(0.3f, Color.white);
        yield return new WaitForSeconds(0.3f);

        //**  change song UI
        currSongIndex++;

        //** if go to the last song , turn to frist song
        if (currSongIndex > Playlist.Length - 1)
        {
            // Example with three songs: index 2 steps to 3 and wraps to 0.
            currSongIndex = 0;
        }

        setSongUIInfo();

        //** fade back
        FadeInOutBehaviour.method_FadeIn(0.3f, Color.white);
    }
        
    IEnumerator gotoStart()
    {
        FadeInOutBehaviour.method_FadeOut(0.6f,Color.white);
        yield return new WaitForSeconds(0.6f);
		Application.LoadLevelAsync(0);
    }
	
	IEnumerator gotoGame()
	{
		// Saved before the fade so the next scene can read the chosen song index.
		PlayerPrefs.SetInt("songindex",currSongIndex);
        PlayerPrefs.Save();
        FadeInOutBehaviour.method_FadeOut(0.6f,Color.white);
        yield return new WaitForSeconds(0.6f);
		Application.LoadLevelAsync(2);
	}

}
