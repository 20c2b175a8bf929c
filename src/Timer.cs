/*
 * Records named durations in a list. StartTimer stops any running timer and appends an entry
 * holding the real-time start, and StopTimer replaces that start with the elapsed time. Call
 * StopTimer before reading totals, because a running entry still holds its start time.
 */
using UnityEngine;
using System.Collections.Generic;

public class Timer
{
    private List<TimerData> Timers;
    private bool Running;

    public Timer()
    {
        Timers = new List<TimerData>();
    }
    public void StartTimer(string name)
    {
        StopTimer();

        TimerData data = new TimerData();
        data.Time = Time.realtimeSinceStartup;
        data.Name = name;
        Timers.Add(data);
        Running = true;
    }

    public void StopTimer()
    {
        // A timer already stopped holds its duration, which must not be converted again.
        if (Timers.Count == 0 || !Running)
            return;
        Running = false;

        TimerData data = Timers[Timers.Count - 1];
        data.Time = Time.realtimeSinceStartup - data.Time;
        Timers.RemoveAt(Timers.Count - 1);
        Timers.Add(data);
    }

    public float GetTime(string name)
    {
        for (int i = 0; i < Timers.Count; i++)
        {
            // Returns the first entry with this name, so later duplicates are ignored, and an
            // unknown name gives 0.
            if (Timers[i].Name == name)
            {
                return Timers[i].Time;
            }
        }

        return 0.0f;
    }

    public List<TimerData> GetTimers()
    {
        return Timers;
    }

    public void Clear()
    {
        Timers.Clear();
    }

    public float GetTotalTime()
    {
        float result = 0;
        for (int i = 0; i < Timers.Count; i++)
        {
            result += Timers[i].Time;
        }

        return result;
    }

}
