/*
 * Drives whole scenes of a guitar rhythm game through the Play, Program and Host helpers, covering
 * the title, menu, song, pause and results flows. Each test loads a scene and advances simulated
 * time with Play.For. It feeds clicks, key presses or touches, then reads labels, judgment
 * counters and Application.loadedLevel. Song tests choose a track by writing the songindex
 * preference before the Game scene loads, so that write must come first. Assertions made after
 * Program.PlaySong expect the song to be over and the results shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void TitleFadesInStartsTheMenuOnceAndEscapeQuits()
    {
        // Filling white first makes the title's fade-in start from full opacity, so the 0.3 s
        // check sees a value strictly between 0 and 1 and the 0.7 s check sees zero.
        FadeInOutBehaviour.method_Fill(Color.white);
        Play.Scene(Scenes.Title);
        Play.For(0.3f);
        Assert.InRange(FadeInOutBehaviour.Alpha, 0.1f, 0.9f);
        Play.For(0.4f);
        Assert.Equal(0f, FadeInOutBehaviour.Alpha);

        Program.Click("Btn_Start");
        Play.For(0.3f);
        float alpha = FadeInOutBehaviour.Alpha;
        Assert.InRange(alpha, 0.3f, 0.7f);
        // A second Start click during the running fade-out must not restart it: alpha keeps rising
        // past the value read at 0.3 s instead of dropping back.
        Program.Click("Btn_Start");
        Play.For(Program.Frame);
        Assert.True(FadeInOutBehaviour.Alpha > alpha);
        // One frame after the second click the title is still loaded; the switch to Menu only
        // lands once the fade-out finishes within the next 0.4 s.
        Assert.Equal(Scenes.Title, Application.loadedLevel);
        Play.For(0.4f);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);

        Play.Scene(Scenes.Title);
        Program.Press(KeyCode.Escape);
        Play.For(Program.Frame);
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void MenuShowsSongsWrapsBothWaysAndStartsTheChosenOne()
    {
        Play.Scene(Scenes.Menu);
        Play.For(Program.Frame);
        // The menu opens on the first playlist entry, index 0, with its title, band and Covers[0].
        Assert.Equal("Morning Run", Play.Text("Label_Song"));
        Assert.Equal("The Frets", Play.Text("Label_Band"));
        Assert.Same(Scenes.Covers[0], Play.Find<UITexture>("Cover").mainTexture);

        // From index 0, Left shows Covers[1], and two Rights later the saved songindex is 1, so
        // the list wraps in both directions.
        Program.Click("Btn_Left");
        Play.For(0.4f);
        Assert.Equal("Night Drive", Play.Text("Label_Song"));
        Assert.Same(Scenes.Covers[1], Play.Find<UITexture>("Cover").mainTexture);
        Program.Click("Btn_Right");
        Play.For(0.4f);
        Assert.Equal("Morning Run", Play.Text("Label_Song"));
        Program.Click("Btn_Right");
        Play.For(0.4f);
        Assert.Equal("Low Tide", Play.Text("Label_Band"));

        Program.Click("Btn_Start");
        // The song index is stored at the click itself, before the 0.7 s transition, so the Game
        // scene can read it when it loads.
        Assert.Equal(1, PlayerPrefs.GetInt("songindex"));
        Play.For(0.7f);
        Assert.Equal(Scenes.Game, Application.loadedLevel);

        Play.Scene(Scenes.Menu);
        Program.Press(KeyCode.Escape);
        Play.For(0.7f);
        Assert.Equal(Scenes.Title, Application.loadedLevel);
    }

    [Fact]
    public void SongPlaysNotesScoresTouchesAndOpensTheResultsAtItsEnd()
    {
        // Chooses the entry at index 1 before the Game scene reads the preference.
        PlayerPrefs.SetInt("songindex", 1);
        Play.Scene(Scenes.Game);
        GuitarGameplay game = Play.Find<GuitarGameplay>("Guitar");
        SongPlayer player = Play.Find<SongPlayer>("Guitar");
        Play.For(0.5f);
        // At 0.5 s the countdown shows "3" and no note has been spawned yet.
        Assert.Equal("3", Play.Text("Label_Countdown"));
        Assert.Null(GameObject.Find("Note(Clone)"));
        while (player.GetCurrentBeat(false) < 2.1f) Play.For(Program.Frame);
        float z = GameObject.Find("Note(Clone)").transform.position.z;
        Assert.InRange(z, 19f, 20f);
        Play.For(0.5f);
        Assert.True(GameObject.Find("Note(Clone)").transform.position.z < z);

        Program.Tap(player, 1, 7.5f);   // PlaySong's own touch there then finds no note left on the string
        Assert.True(GameObject.Find("StringButton1").transform.Find("Perfect").renderer.enabled);
        Assert.Equal("combo x 1", Play.Text("Label_Combo"));
        Program.PlaySong();

        // Five Perfect and one Good make the six hits, and one Miss leaves one of the seven notes
        // missed. The longest run without a break is 4.
        Assert.Equal(5, game.GetNumNotesPerfect());
        Assert.Equal(1, game.GetNumNotesGood());
        Assert.Equal(1, game.GetNumNotesMiss());
        Assert.Equal(4f, game.GetMaximumStreak());
        Assert.Equal(1f, game.GetNumNotesMissed());
        Assert.Equal(6f, game.GetNumNotesHit());
        Assert.InRange(game.GetScore(), 65f, 71f);   // 60 for the hits, about 10 for the held second
        // When the song ends every string button is deactivated and the result panel is active.
        foreach (GameObject button in game.zStringButtons) Assert.False(button.activeSelf);
        Assert.True(game.panel_result.activeSelf);
    }

    [Fact]
    public void OnePressOutOfTimeCountsOneMissHoweverManyNotesItsStringShows()
    {
        Scenes.Register();
        // Register rebuilds the playlist, so the first song can be given exactly two notes, both
        // on string 0, at beats 8 and 9.
        Scenes.Playlist[0].Notes = new List<Note> { new Note { Time = 8, StringIndex = 0 }, new Note { Time = 9, StringIndex = 0 } };
        PlayerPrefs.SetInt("songindex", 0);
        Host.LoadLevel(Scenes.Game);
        Play.For(Program.Frame);
        // Tap's string argument is one-based: string 1 is StringIndex 0. A press at beat 4 is far
        // before both notes and must count one Miss, not one per visible note.
        Program.Tap(Play.Find<SongPlayer>("Guitar"), 1, 4f);
        Assert.Equal(1, Play.Find<GuitarGameplay>("Guitar").GetNumNotesMiss());
    }

    /// <summary>
    /// Adds all given touches to the host's list and runs a single frame, so the touch controller
    /// sees them together.
    /// </summary>
    static void Touches(params Touch[] touches)
    {
        Host.Touches.AddRange(touches);
        Play.For(Program.Frame);
    }

    [Fact]
    public void EachFingerKeepsItsStringAndACancelledTouchLetsGo()
    {
        Play.Scene(Scenes.Game);
        Play.For(Program.Frame);
        TouchControl strings = Play.Find<TouchControl>("Guitar");
        Vector2[] at = new Vector2[3];
        // Screen positions of StringButton1 to StringButton3, used as touch points for strings 0
        // to 2.
        for (int i = 0; i < 3; i++) at[i] = Scenes.ScreenPoint(GameObject.Find("StringButton" + (i + 1)));

        // Two fingers with IDs 0 and 1 go down on strings 0 and 1, and finger 0 lifts on the next
        // frame.
        Touches(new Touch(at[0], TouchPhase.Began, 0), new Touch(at[1], TouchPhase.Began, 1));
        Touches(new Touch(at[0], TouchPhase.Ended, 0), new Touch(at[1], TouchPhase.Stationary, 1));
        Touches(new Touch(at[1], TouchPhase.Stationary, 1));   // the second finger is now touch 0
        // String 1 stays pressed although its touch moved to list position 0, so a press follows
        // the finger ID rather than the touch's index.
        Assert.True(strings.IsButtonPressed(1));
        Touches(new Touch(at[1], TouchPhase.Ended, 1));
        Assert.False(strings.IsButtonPressed(0));
        Assert.False(strings.IsButtonPressed(1));

        Touches(new Touch(at[2], TouchPhase.Began, 0));
        Assert.True(strings.IsButtonPressed(2));
        // A Canceled phase releases the string just as Ended does.
        Touches(new Touch(at[2], TouchPhase.Canceled, 0));
        Assert.False(strings.IsButtonPressed(2));
    }

    [Fact]
    public void EscapePausesTheSongAndBackToMenuStopsIt()
    {
        PlayerPrefs.SetInt("songindex", 0);
        Play.Scene(Scenes.Game);
        SongPlayer player = Play.Find<SongPlayer>("Guitar");
        Play.For(1f);
        // Escape after one second of play stops the song, and its beat stays frozen across the
        // next 0.3 s. The menu loads after a further 0.4 s.
        Program.Press(KeyCode.Escape);
        Play.For(Program.Frame);
        Assert.False(player.IsPlaying());
        float beat = player.GetCurrentBeat(false);
        Play.For(0.3f);
        Assert.Equal(beat, player.GetCurrentBeat(false));
        Play.For(0.4f);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);

        Play.Scene(Scenes.Game);
        Play.For(1.5f);
        Assert.NotNull(GameObject.Find("Note(Clone)"));
        // The back-to-menu button receives OnClick through SendMessage. Spawned notes must be gone
        // one frame later, and the menu must be loaded within 0.7 s.
        Play.Find<GuitarGameplay>("Guitar").btnBack2Menu.SendMessage("OnClick");
        Play.For(Program.Frame);
        Assert.Null(GameObject.Find("Note(Clone)"));
        Play.For(0.7f);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
    }

    [Fact]
    public void ResultsCountUpTheJudgmentsAndScoreThenShowTheHits()
    {
        PlayerPrefs.SetInt("songindex", 1);
        Play.Scene(Scenes.Game);
        Play.For(Program.Frame);
        Program.PlaySong();
        float score = Play.Find<GuitarGameplay>("Guitar").GetScore();
        Assert.Equal("Night Drive", Play.Text("Label_ResultSong"));
        Play.For(0.5f);
        // Halfway through the count-up the score label lies strictly between 0 and the final
        // score, and the hits label stays empty until the score finishes.
        Assert.InRange(int.Parse(Play.Text("Label_Score")), 1, (int)score - 1);
        Assert.Equal("", Play.Text("Label_Hits"));
        Play.For(0.6f);
        // By 1.1 s the hit line and the three judgment counts are filled in: 6 hits of 7 notes.
        Assert.Equal("6 / 7", Play.Text("Label_Hits"));
        Assert.Equal("5", Play.Text("Label_Perfect"));
        Assert.Equal("1", Play.Text("Label_Good"));
        Assert.Equal("1", Play.Text("Label_Miss"));
        Play.For(1.3f);
        // At 2.4 s the count-up has reached the final score, shown truncated to an int.
        Assert.Equal(((int)score).ToString(), Play.Text("Label_Score"));
    }

    [Fact]
    public void MultiplierStepsUpEveryTenInARowAndStopsAtTen()
    {
        Scenes.Register();
        SongData song = Scenes.Playlist[0];
        // At 240 BPM four beats pass per second. The notes run from beat 8 to beat 112, about 28
        // s, so a 30 s clip outlasts them.
        song.BeatsPerMinute = 240f;
        song.BackgroundTrack = AudioClip.Create("long", 44100 * 30, 1, 44100, false, false);
        song.Notes = new List<Note>();
        for (int i = 0; i < 105; i++) song.Notes.Add(new Note { Time = 8 + i, StringIndex = i % 5 });
        PlayerPrefs.SetInt("songindex", 0);
        Host.LoadLevel(Scenes.Game);
        Play.For(Program.Frame);
        SongPlayer player = Play.Find<SongPlayer>("Guitar");
        // Each note is tapped on its own string (one-based) half a beat before its time, which the
        // test expects to judge Perfect.
        foreach (Note note in song.Notes) Program.Tap(player, note.StringIndex + 1, note.Time - 0.5f);

        GuitarGameplay game = Play.Find<GuitarGameplay>("Guitar");
        // All 105 hits are Perfect. By the rule below: 11 hits at x1 give 110, 10 hits at each of
        // x2 to x9 give 4400, and 14 hits at x10 give 1400, for 5910.
        Assert.Equal(105, game.GetNumNotesPerfect());
        // Hit n scores 10 times the multiplier of the n-1 before it: 1 for 0..10, 2 for 11..20, ... 10 from 91 on.
        Assert.Equal(5910f, game.GetScore());
    }
}
