/*
 * Defines a designer-created scenario asset holding a scene name, a timer length, a reward metric
 * and a room, along with the enums those fields use.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Scenario", order = 1)]
[System.Serializable]
public class Scenario : ScriptableObject
{
    [SerializeField] private string _sceneName;
    [SerializeField] private TimerLengths _timerLength;
    [SerializeField] private Metrics _reward;
    [SerializeField] private Rooms _room;
    
    public string SceneName { get { return _sceneName; } }
    /// <summary>
    /// TimerLength is the key for looking up a count in Timers; for example, Medium gives 20.
    /// </summary>
    public TimerLengths TimerLength { get { return _timerLength; } }
    public Metrics Reward { get { return _reward; } }
    public Rooms Room { get { return _room; } }
    
    public Dictionary<TimerLengths, int> Timers;
    
    public Scenario()
    {
        // The constructor fills Timers, so every instance gets the same table: Short 10, Medium
        // 20, Long 30, Infinite 99999.
        this.Timers = new Dictionary<TimerLengths, int>();
        Timers.Add(TimerLengths.Short, 10);
        Timers.Add(TimerLengths.Medium, 20);
        Timers.Add(TimerLengths.Long, 30);
        Timers.Add(TimerLengths.Infinite, 99999);
    }

    private void StartMission()
    {
    }

    private void Win()
    {
    }
    
    private void ReturnToAttic()
    {
    }
}

public enum TimerLengths
{
    Short,
    Medium,
    Long,
    Infinite
}

public enum Metrics
{
    Cleanliness,
    Safety,
    Noise,
    Atmosphere
}

public enum Rooms
{
    Kitchen,
    Lounge,
    Bathroom,
    Bedroom
}
