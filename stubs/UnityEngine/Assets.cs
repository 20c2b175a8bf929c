// Part of a stand-in for the Unity engine: Resources, text, sound (not played), animation and particles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Gives an asset the host set for the path, else reads the files under the Resources folder beside the
        /// program: a text file is a TextAsset, a .mat a Material, a model file a GameObject with an Animation and
        /// a child with a SkinnedMeshRenderer.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Host.ResourceAssets.TryGetValue(path, out Object given)) return systemTypeInstance.IsInstanceOfType(given) ? given : null;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0) return null;
            string name = Path.GetFileNameWithoutExtension(files[0]);
            Object loaded = null;
            switch (Path.GetExtension(files[0]).ToLowerInvariant())
            {
                case ".txt": case ".bytes": case ".xml": case ".json": case ".csv":
                    loaded = new TextAsset { name = name, text = File.ReadAllText(files[0]) };
                    break;
                case ".mat":
                    loaded = new Material(name);
                    break;
                case ".fbx": case ".obj": case ".prefab": case ".blend":
                    GameObject model = Host.Asset(new GameObject(name));
                    model.AddComponent<Animation>();
                    GameObject mesh = new GameObject(name + "_mesh");
                    mesh.transform.parent = model.transform;
                    mesh.AddComponent<SkinnedMeshRenderer>();
                    loaded = model;
                    break;
            }
            return systemTypeInstance.IsInstanceOfType(loaded) ? loaded : null;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays nothing: its time runs with the frames and it stops at the end of its clip.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = clip != null; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; time = 0; }

        internal override void EngineUpdate(float deltaTime)
        {
            if (!playing || !enabled) return;
            time += deltaTime;
            if (time >= clip.length) Stop();
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public string name;
        public float speed = 1f;
    }

    public class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        string playing;

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { clip = clip, name = newName });
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = states.Find(s => s.name == name);
            return state == null ? null : state.clip;
        }

        public bool Play(string animation)
        {
            if (GetClip(animation) == null) return false;
            playing = animation;
            return true;
        }

        /// <summary>
        /// Here a clip counts as playing until another Play, whatever its length. In Unity, a clip
        /// that has reached its end without looping stops playing.
        /// </summary>
        public bool IsPlaying(string name) { return playing == name; }

        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

        internal override void Cloned()
        {
            states = states.ConvertAll(s => new AnimationState { clip = s.clip, name = s.name, speed = s.speed });
        }
    }

    /// <summary>Alive from its start until its duration has passed.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 5f;
        public float time;

        public bool IsAlive(bool withChildren)
        {
            if (time < duration) return true;
            if (!withChildren) return false;
            foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>(true))
                if (child != this && child.time < child.duration) return true;
            return false;
        }

        internal override void EngineUpdate(float deltaTime) { time += deltaTime; }
    }
}
