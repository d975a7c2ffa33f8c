/*
 * Runs one timed level and then hands control back to room selection. Awake keeps a single
 * instance and makes sure a GameManager exists, Start spawns the player and loads the countdown,
 * and Update moves from the running countdown into a tail phase once WinLevel or LoseLevel is
 * called. When the tail runs out, it reports the result and loads the "RoomSelect" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    private static LevelManager _instance;



    public float winTailTime = 2f;
    public float loseTailTime = 2f;
    public Scenario scenario;
    public Transform spawn;
    public GameObject playerPrefab;

    private float timer;
    private float tailTimer = 999f;

    public static LevelManager Instance => _instance;
    public bool HasWon { get; private set; }
    public bool HasLost { get; private set; }

    private void Awake()
    {
        // A second LevelManager destroys its own object, so the first one stays in Instance.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }

        if (GameManager.Instance == null)
        {
            // When no GameManager is present, one is created here, which lets the scene run
            // without one set up earlier.
            new GameObject("GameManager").AddComponent<GameManager>().PlayerPrefab = playerPrefab;
        }
    }

    void Start()
    {
        Instantiate(GameManager.Instance.PlayerPrefab, spawn);
        // The countdown length is looked up in scenario.Timers, using TimerLength as the index.
        timer = scenario.Timers[scenario.TimerLength];
        HasWon = false;
        HasLost = false;
    }

    public void WinLevel()
    {
        Debug.Log("HAS WON");
        HasWon = true;
        tailTimer = winTailTime;
    }

    public void LoseLevel()
    {
        HasLost = true;
        tailTimer = loseTailTime;
    }

    private void Update()
    {
        // Once the level is won or lost, the level timer stops and tailTimer counts down instead.
        if (!HasWon && !HasLost)
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                LoseLevel();
            }
        }
        else
        {
            tailTimer -= Time.deltaTime;

            if (tailTimer <= 0)
            {
                GameManager.Instance.LevelComplete(scenario, HasWon);
                SceneManager.LoadScene("RoomSelect", LoadSceneMode.Single);
            }
        }
    }
}
