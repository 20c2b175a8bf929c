/*
 * Builds every scene from code: Register sets the screen size, makes the two songs and their
 * covers, and hands Host one build method for each scene number. The build methods make named
 * objects and fill in the component fields the scripts read, giving the menu and the game the same
 * Playlist and Covers arrays. Names here are the contract with Program, which finds Btn_Start,
 * StringButton1 to StringButton5, Panel_Result and the judgment pops by name. ScreenPoint turns a
 * string button's world position into the pixel that Program touches.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds each scene in code as its scene file would hold it: the objects, components and inspector values
/// that the scripts look up.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Scene numbers, the values Application.loadedLevel reports and Program prints.
    /// </summary>
    public const int Title = 0, Menu = 1, Game = 2, Viewer = 3;

    /// <summary>
    /// Covers[i] belongs to Playlist[i]; both arrays are built in the same order.
    /// </summary>
    public static SongData[] Playlist;
    public static Texture2D[] Covers;

    public static void Register()
    {
        // 800 by 480 gives ScreenPoint an aspect of 800 / 480 ≈ 1.67.
        Host.SetScreen(800, 480);
        // Track length in seconds decides when the song ends: Night Drive at 120 bpm and 9.5 s
        // lasts 19 beats, so its last note at beat 17 still falls inside the track.
        Playlist = new[]
        {
            Song("Morning Run", "The Frets", 100f, 8f, new[] { 4f, 0, 0, 5, 1, 0, 6, 2, 0 }),
            // Strings 0..4 at beats 8..17, the note at beat 14 held for 2 beats.
            Song("Night Drive", "Low Tide", 120f, 9.5f, new[] { 8f, 0, 0, 9, 1, 0, 10, 2, 0, 11, 3, 0, 12, 4, 0, 14, 2, 2, 17, 0, 0 }),
        };
        Covers = new[] { new Texture2D(1, 1) { name = "cover_morning_run" }, new Texture2D(1, 1) { name = "cover_night_drive" } };
        Host.Register(Title, BuildTitle);
        Host.Register(Menu, BuildMenu);
        Host.Register(Game, BuildGame);
        Host.Register(Viewer, BuildViewer);
    }

    // notes: time, string index and length, three numbers a note.
    static SongData Song(string name, string band, float bpm, float seconds, float[] notes)
    {
        SongData song = ScriptableObject.CreateInstance<SongData>();
        song.Name = name;
        song.Band = band;
        song.BeatsPerMinute = bpm;
        // The sample count is seconds × 44100 at 44100 Hz, so the clip length comes out as the
        // given seconds: 9.5 × 44100 = 418950 samples, and 418950 / 44100 = 9.5 s.
        song.BackgroundTrack = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false, false);
        // The notes array must hold a multiple of three numbers, or notes[i + 1] or notes[i + 2]
        // runs past its end.
        for (int i = 0; i < notes.Length; i += 3)
            song.Notes.Add(new Note { Time = notes[i], StringIndex = (int)notes[i + 1], Length = notes[i + 2] });
        return song;
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    static T Widget<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    static void BuildTitle()
    {
        Widget<GameStartController>("GameStart").btnStart = Make("Btn_Start");
    }

    static void BuildMenu()
    {
        GameMenuController menu = Widget<GameMenuController>("GameMenu");
        menu.btnStart = Make("Btn_Start");
        menu.btnLeft = Make("Btn_Left");
        menu.btnRight = Make("Btn_Right");
        menu.tex_cover = Widget<UITexture>("Cover");
        menu.label_song = Widget<UILabel>("Label_Song");
        menu.label_artist = Widget<UILabel>("Label_Band");
        menu.Playlist = Playlist;
        menu.zSongCover = Covers;
    }

    static GameObject WithRenderer(GameObject go, string material)
    {
        go.AddComponent<Renderer>().sharedMaterial = new Material(material);
        return go;
    }

    static void BuildGame()
    {
        GameObject camera = Make("Main Camera");
        // The MainCamera tag is what Camera.main, used by ScreenPoint, looks up.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject guitar = Make("Guitar");
        guitar.AddComponent<TouchControl>();
        guitar.AddComponent<SongPlayer>();
        GuitarGameplay game = guitar.AddComponent<GuitarGameplay>();
        game.Playlist = Playlist;
        game.zSongCover = Covers;
        // The note prefab goes through Host.Asset, as models from Resources.Load do.
        game.NotePrefab = WithRenderer(Host.Asset(new GameObject("Note")), "Note");
        game.m1 = new Material("Trail");
        game.fakenote = new GameObject[5];
        game.label_text = Widget<UILabel>("Label_Countdown");
        game.label_combo = Widget<UILabel>("Label_Combo");

        Color[] colors = { Color.green, Color.red, Color.yellow, Color.blue, Color.magenta };
        string[] judgments = { "Perfect", "Good", "Miss" };
        // pops[j][i] is judgment j (Perfect, Good, Miss) on string i.
        PopTextBehaviour[][] pops = { new PopTextBehaviour[5], new PopTextBehaviour[5], new PopTextBehaviour[5] };
        game.zStringButtons = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Named StringButton1 to StringButton5, the names Hold finds with "StringButton" +
            // stringNumber.
            GameObject button = WithRenderer(Make("StringButton" + (i + 1)), "Button");
            button.AddComponent<StringButton>().color1 = colors[i];
            button.AddComponent<MeshCollider>();
            button.tag = "s" + (i + 1);
            // x runs -1.8, -0.9, 0, 0.9, 1.8 along y = -4.
            button.transform.position = new Vector3(-1.8f + 0.9f * i, -4f, 0f);
            button.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            WithRenderer(Make("Socket", button.transform), "Socket" + (i + 1));
            for (int j = 0; j < 3; j++)
                pops[j][i] = WithRenderer(Make(judgments[j], button.transform), judgments[j]).AddComponent<PopTextBehaviour>();
            game.zStringButtons[i] = button;
        }
        game.zPerfectText = pops[0];
        game.zGoodText = pops[1];
        game.zMissText = pops[2];

        // Label_Result* and Btn_Back2Menu are children of the panel, so the panel is their root
        // and Wait skips them.
        GameObject panel = Make("Panel_Result");
        GameResultController result = panel.AddComponent<GameResultController>();
        result.label_song = Widget<UILabel>("Label_ResultSong", panel.transform);
        result.label_perfect = Widget<UILabel>("Label_Perfect", panel.transform);
        result.label_good = Widget<UILabel>("Label_Good", panel.transform);
        result.label_miss = Widget<UILabel>("Label_Miss", panel.transform);
        result.label_hits = Widget<UILabel>("Label_Hits", panel.transform);
        result.label_score = Widget<UILabel>("Label_Score", panel.transform);
        game.btnBack2Menu = Make("Btn_Back2Menu", panel.transform);
        game.panel_result = panel;
        // Inactive, so GameObject.Find misses the panel and its button until the game shows it;
        // PlaySong waits for exactly that.
        panel.SetActive(false);
    }

    static void BuildViewer()
    {
        GameObject motions = Make("animTest");
        Animation animation = motions.AddComponent<Animation>();
        // The list file must exist, or list is null and list.text throws.
        TextAsset list = (TextAsset)Resources.Load("Aoi_v0111/Viewer Settings/animation_list", typeof(TextAsset));
        // One 2-second clip per non-blank line, named by that line; a repeated line replaces the
        // earlier clip.
        foreach (string motion in list.text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            animation.AddClip(new AnimationClip { name = motion, length = 2f }, motion);
        Widget<AoiCharacterController>("Viewer").animTest = motions;
    }

    /// <summary>Where a string button lies on the screen, for a touch.</summary>
    public static Vector2 ScreenPoint(GameObject button)
    {
        Camera camera = Camera.main;
        float aspect = (float)Screen.width / Screen.height;
        Vector3 p = button.transform.position - camera.transform.position;
        // An orthographic view is 2 × orthographicSize units high and that times the aspect wide,
        // centred on the camera. StringButton3 at x = 0 lands on x = 0.5 × 800 = 400 px.
        return new Vector2((p.x / (2 * camera.orthographicSize * aspect) + 0.5f) * Screen.width, (p.y / (2 * camera.orthographicSize) + 0.5f) * Screen.height);
    }
}
