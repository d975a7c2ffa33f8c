/*
 * Persists across scene loads and holds the serialized scenario list. It draws up to four of them
 * at random into a live mission cache, each from a different room. RefreshMissions runs in Awake
 * and again at each day's end through GameManager, and LoadScenario takes the loaded scenario out
 * of the cache.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenarioManager : MonoBehaviour
{
    private static ScenarioManager _instance;

    [SerializeField]
    public List<Scenario> _scenarios;

    private List<Scenario> _liveMissionCache;

    public static ScenarioManager Instance => _instance;

    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }
        RefreshMissions();
        DontDestroyOnLoad(gameObject);
    }

    public Scenario LoadedScenario { get; private set; }

    public List<Scenario> LiveMissionCache => _liveMissionCache;

    public List<Scenario> RefreshMissions()
    {
        List<Scenario> scenariosCopy = new List<Scenario>();
        foreach (var o in _scenarios)
        {
            scenariosCopy.Add(o);
        }

        List<Scenario> scenariosOptions = new List<Scenario>();

        // Each pick removes every scenario in the same room, itself included, so no room repeats.
        // With only three distinct rooms, the loop stops at three.
        while (scenariosOptions.Count < 4 && scenariosCopy.Count > 0)
        {
            int rand = Random.Range(0, scenariosCopy.Count);

            Scenario option = scenariosCopy[rand];
            scenariosCopy.RemoveAll(level => level.Room == option.Room);

            scenariosOptions.Add(option);
        }
        _liveMissionCache = scenariosOptions;

        return scenariosOptions;
    }

    public void LoadScenario(Scenario scenario)
    {
        SceneManager.LoadScene(scenario.SceneName, LoadSceneMode.Single);
        LoadedScenario = scenario;
        // The played scenario leaves the cache so it can't be offered again before the next
        // refresh.
        _liveMissionCache.Remove(scenario);
    }
}
