/*
 * Keeps one persistent game state across scene loads: four metric scores that all start at a
 * serialized value, and a budget of seven days with three actions each. Spending actions rolls
 * into spending a day, and each new day asks the ScenarioManager for fresh missions. A score
 * dropping to zero or below, or the days running out, calls GameOver, which only logs. The stats
 * dictionary is built in Start, so ChangeStat needs Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ScenarioManager))]

public class GameManager : MonoBehaviour
{
    private static GameManager _instance;
    public GameObject PlayerPrefab;

    public static GameManager Instance => _instance;

    [SerializeField]
    private float _statsStartValue;
    private Dictionary<Metrics, float> _stats;
    public ScenarioManager ScenarioManager { get; private set; }

    private const int NUMBER_OF_DAYS = 7; //days
    private const int ACTIONS_PER_DAY = 3;
    private int daysLeft;
    private int actionsLeftToday;
    public bool HasVisitedAttic;

    private void Awake()
    {
        // A second copy destroys its own object, so the first instance stays the one shared by
        // Instance.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }

        DontDestroyOnLoad(gameObject);
    }

    public Dictionary<Metrics, float> Stats => _stats;
    public int DaysLeft => daysLeft;
    public int ActionsLeftToday => actionsLeftToday;

    // Start is called before the first frame update
    void Start()
    {
        Reset();
        ScenarioManager = GetComponent<ScenarioManager>();
    }

    void Reset()
    {
        this._stats = new Dictionary<Metrics, float>
        {
            {Metrics.Cleanliness, _statsStartValue},
            {Metrics.Safety, _statsStartValue},
            {Metrics.Noise, _statsStartValue},
            {Metrics.Atmosphere, _statsStartValue}
        };

        daysLeft = NUMBER_OF_DAYS;
        actionsLeftToday = ACTIONS_PER_DAY;
    }

    public void ChangeStat(Metrics metric, float amount)
    {
        this._stats[metric] += amount;

        if (this._stats[metric] <= 0)
        {
            GameOver(metric);
        }
    }

    /// <summary>
    /// Returns true when the day ended. For example, with 1 action left, SpendAction() brings the
    /// count to 0, calls SpendDay, which resets actions to 3, and returns true. Otherwise the call
    /// at 160 passes isDayEnd false and changes nothing.
    /// </summary>
    public bool SpendAction(int amount = 1)
    {
        actionsLeftToday -= amount;

        if (actionsLeftToday <= 0)
        {
            SpendDay();
            return true;
        }

        RefreshScenarios();

        return false;
    }

    /// <summary>
    /// Returns true only on game over, which happens when the seventh day is spent from the
    /// starting count of 7.
    /// </summary>
    public bool SpendDay(int amount = 1)
    {
        daysLeft -= amount;

        if (daysLeft <= 0)
        {
            GameOver();
            return true;
        }

        actionsLeftToday = ACTIONS_PER_DAY;
        RefreshScenarios(isDayEnd: true);

        return false;
    }

    public void LevelComplete(Scenario scenario, bool won)
    {
        if (won)
        {
            ChangeStat(scenario.Reward, 1);
        }
        else
        {
            ChangeStat(scenario.Reward, 0.5f);
        }
    }

    /// <summary>
    /// When time runs out, blame is null and the message ends right after the '#'.
    /// </summary>
    private void GameOver(Metrics? blame = null)
    {
        Debug.Log("Death by metric #" + blame);
    }

    private void RefreshScenarios(bool isDayEnd = false)
    {
        if (isDayEnd)
        {
            ScenarioManager.RefreshMissions();
        }
    }
}
