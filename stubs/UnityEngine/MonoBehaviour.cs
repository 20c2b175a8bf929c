// Part of a stand-in for the Unity engine: behaviours, their messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb && mb.awoken && gameObject.activeInHierarchy) mb.Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object waitingFor;
        internal int readyFrame;
        internal double readyTime;

        // Runs the routine to its next yield and notes when it may go on.
        internal void Advance()
        {
            bool more = routine.MoveNext();
            if (!more) { done = true; return; }
            waitingFor = routine.Current;
            WaitForSeconds seconds = waitingFor as WaitForSeconds;
            readyTime = seconds != null ? Host.time + seconds.seconds : 0;
            readyFrame = Time.frameCount + (waitingFor is WaitForEndOfFrame && !Host.endOfFrame ? 0 : 1);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (Time.frameCount < readyFrame || endOfFrame != (waitingFor is WaitForEndOfFrame)) return false;
            Coroutine inner = waitingFor as Coroutine;
            return (inner == null || inner.done) && Host.time >= readyTime;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        [NonSerialized] internal bool awoken, started;

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[key] = found;
            return found;
        }

        internal object Call(string name)
        {
            MethodInfo method = FindMethod(GetType(), name);
            return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal void Wake()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled && this) Call("OnEnable");
        }

        internal void Sleep()
        {
            if (awoken && enabled) Call("OnDisable");
            StopAllCoroutines();
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }

        /// <summary>
        /// If the method is not found, Call returns null and Advance then throws on MoveNext,
        /// whereas Unity logs that the coroutine couldn't be started.
        /// </summary>
        public Coroutine StartCoroutine(string methodName) { return Start((IEnumerator)Call(methodName), methodName); }

        Coroutine Start(IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine, methodName = methodName };
            Host.coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Host.coroutines)
                if (c.owner == this && c.methodName == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.coroutines)
                if (ReferenceEquals(c.owner, this)) c.done = true;
        }

        /// <summary>
        /// When the method does not exist, Call quietly returns null at the due time, whereas Unity
        /// logs an error.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { time = Host.time + time, owner = this, methodName = methodName });
        }
    }
}
