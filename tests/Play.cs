using System;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>Loads a scene with the example's builders, as the program does.</summary>
    public static void Scene(int level)
    {
        Scenes.Register();
        Host.QuitRequested = false;
        Host.LoadLevel(level);
    }

    public static void For(float seconds)
    {
        for (float t = 0; t < seconds; t += Program.Frame) Host.Step(Program.Frame);
    }

    public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    public static string Text(string label) { return Find<UILabel>(label).text; }

    public static GameObject Object(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }
}
