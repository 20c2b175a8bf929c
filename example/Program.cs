/*
 * Drives the game from outside, the way a player would: it registers the scenes and loads the
 * title, clicks buttons by name, touches string buttons at chosen beats of the song, presses
 * Escape, and then steps through the character viewer's models and motions. Every pause goes
 * through Wait, which steps Host one Frame at a time and prints each scene change, each new label
 * text and each judgment as it appears, so the output reads as a log of the screen. Wait keeps
 * what it has printed in shown and popping, and level holds the last scene number it saw. Hold and
 * Tap wait on the SongPlayer's beat and stop waiting once its track stops playing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the game as a user would, then the character viewer, and prints what the screen shows as it changes.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each loop in Wait advances by this step, so Wait(0.5f) runs about 30 frames.
    /// </summary>
    public const float Frame = 1f / 60f;
    /// <summary>
    /// Label instance ID to the text last printed for it, so a label prints again only when its
    /// text changes.
    /// </summary>
    static readonly Dictionary<int, string> shown = new Dictionary<int, string>();
    /// <summary>
    /// IDs of judgment pops whose renderer is on and that have already been printed; an ID is
    /// dropped when its renderer turns off, so the next showing prints again.
    /// </summary>
    static readonly HashSet<int> popping = new HashSet<int>();
    /// <summary>
    /// Starts at -1 so the scene loaded before the first Wait differs from it and is printed.
    /// </summary>
    static int level = -1;

    public static void Main()
    {
        Scenes.Register();
        Host.LoadLevel(Scenes.Title);
        Wait(0.5f);
        Click("Btn_Start");
        Click("Btn_Start");
        Wait(1f);

        Click("Btn_Right");
        Wait(0.8f);
        Click("Btn_Left");
        Wait(0.8f);
        Click("Btn_Left");
        Wait(0.8f);
        Click("Btn_Start");
        Wait(1f);

        PlaySong();
        Wait(2.5f);
        Console.WriteLine("Results:");
        // Wait skips every label under Panel_Result, so the result labels are printed here, all at
        // once.
        foreach (UILabel label in GameObject.Find("Panel_Result").GetComponentsInChildren<UILabel>())
            Console.WriteLine("  " + label.name + ": " + label.text);
        Click("Btn_Back2Menu");
        Wait(1f);
        Press(KeyCode.Escape);
        Wait(1f);
        Press(KeyCode.Escape);
        Wait(1f);
        Console.WriteLine(Host.QuitRequested ? "Quit." : "Escape did not quit.");
        // Wait runs no frames while QuitRequested is set, so without this reset every Wait in the
        // viewer part would return at once.
        Host.QuitRequested = false;

        Host.LoadLevel(Scenes.Viewer);
        AoiCharacterController viewer = Object.FindObjectOfType<AoiCharacterController>();
        // One frame is stepped before the first ShowModel.
        Wait(Frame);
        ShowModel();
        foreach (int step in new[] { 1, 1, 1, -1 })
        {
            Console.WriteLine("> SetNextModel(" + step + ")");
            viewer.SetNextModel(step);
            Wait(Frame);
            ShowModel();
        }
        foreach (int step in new[] { 1, -1, -1 })
        {
            Console.WriteLine("> SetNextMotion(" + step + ")");
            viewer.SetNextMotion(step);
            // No frame is stepped here, so ShowModel reports the motion that SetNextMotion itself
            // leaves playing.
            ShowModel();
        }
    }

    /// <summary>Touches the notes of "Night Drive" until its results open.</summary>
    public static void PlaySong()
    {
        SongPlayer player = GameObject.Find("Guitar").GetComponent<SongPlayer>();
        Tap(player, 1, 7.5f);             // perfect
        Tap(player, 2, 8.5f);             // perfect
        Tap(player, 4, 9.0f);             // far too early: a miss, the note stays
        Tap(player, 3, 9.8f);             // late: good
        Tap(player, 4, 10.5f);            // perfect; the note on string 5 at beat 12 is left to pass
        Hold(player, 3, 13.5f, 16f);      // the hold note
        Tap(player, 1, 16.5f);            // perfect
        // GameObject.Find sees only active objects, so this loop ends when the game activates the
        // result panel, or after about 600 frames.
        for (float t = 0; t < 10f && !GameObject.Find("Panel_Result"); t += Frame) Wait(Frame);
    }

    public static void Click(string button)
    {
        Console.WriteLine("> click " + button);
        GameObject.Find(button).SendMessage("OnClick");
    }

    public static void Press(KeyCode key)
    {
        Console.WriteLine("> press " + key);
        Host.Keys.Add(key);
    }

    public static void Tap(SongPlayer player, int stringNumber, float beat)
    {
        // A release beat of 0 is already behind the current beat, so the hold loop in Hold never
        // runs: Began on one frame, Ended on the next.
        Hold(player, stringNumber, beat, 0f);
    }

    // Touches the string button at one beat and lets go at another (or at once).
    public static void Hold(SongPlayer player, int stringNumber, float beat, float releaseBeat)
    {
        while (player.IsPlaying() && player.GetCurrentBeat(false) < beat) Wait(Frame);
        // The printed beat is the one actually reached, which can be up to a frame past the
        // requested beat.
        Console.WriteLine(string.Format("> touch string {0} at beat {1:0.0}", stringNumber, player.GetCurrentBeat(false)));
        Vector2 point = Scenes.ScreenPoint(GameObject.Find("StringButton" + stringNumber));
        Host.Touches.Add(new Touch(point, TouchPhase.Began));
        Wait(Frame);
        // A Stationary touch is added for every frame until the release beat. The loop also ends
        // when the track stops, so a hold can't outlast the song.
        while (player.IsPlaying() && player.GetCurrentBeat(false) < releaseBeat)
        {
            Host.Touches.Add(new Touch(point, TouchPhase.Stationary));
            Wait(Frame);
        }
        // Ended is sent even when the track stopped during the hold, so the touch is always
        // closed.
        Host.Touches.Add(new Touch(point, TouchPhase.Ended));
        Wait(Frame);
    }

    // Plays frames for the given time, printing scene loads, labels and judgments as they change.
    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds && !Host.QuitRequested; t += Frame)
        {
            Host.Step(Frame);
            if (Application.loadedLevel != level)
            {
                level = Application.loadedLevel;
                Console.WriteLine("== scene " + level);
            }
            foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
            {
                string text;
                // Labels under Panel_Result, empty labels, and labels whose text has not changed
                // since they were last printed are skipped.
                if (label.transform.root.name == "Panel_Result" || label.text == "" || (shown.TryGetValue(label.GetInstanceID(), out text) && text == label.text)) continue;
                shown[label.GetInstanceID()] = label.text;
                Console.WriteLine("  " + label.name + ": " + label.text);
            }
            foreach (PopTextBehaviour pop in Object.FindObjectsOfType(typeof(PopTextBehaviour)))
            {
                // The parent of a pop is its string button, so this prints lines such as
                // "judgment: Perfect on StringButton1".
                if (!pop.renderer.enabled) popping.Remove(pop.GetInstanceID());
                else if (popping.Add(pop.GetInstanceID())) Console.WriteLine("  judgment: " + pop.name + " on " + pop.transform.parent.name);
            }
        }
    }

    static void ShowModel()
    {
        SkinnedMeshRenderer mesh = Object.FindObjectOfType<SkinnedMeshRenderer>();
        // The model is the parent of the first skinned mesh; Resources.Load builds a model as a
        // parent with an Animation and a mesh child.
        GameObject model = mesh.transform.parent.gameObject;
        string motion = "none";
        // If no state is playing, motion stays "none"; if several are, the last one listed wins.
        foreach (AnimationState state in model.animation)
            if (model.animation.IsPlaying(state.name)) motion = state.name + " at speed " + state.speed;
        Console.WriteLine("  model: " + model.name + ", motion: " + motion);
    }
}
