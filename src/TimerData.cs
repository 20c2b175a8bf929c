/// <summary>
/// One named section of a Timer: its start time while it runs, then its length in seconds.
/// </summary>
public struct TimerData
{
    public string Name;
    public float Time;
}
