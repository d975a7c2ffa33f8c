// The engine's part: the game's prefabs, scenario assets and scenes, with the values an inspector gives them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    /// <summary>
    /// Order matters here. Engine.Clear runs first so every call begins from an empty world. The
    /// prefabs and scenario assets are built next, so each scene builder registered below captures
    /// these same objects. Only then is the start menu loaded.
    /// </summary>
    public static void Start()
    {
        Engine.Clear();
        var silk = Engine.Prefab("silk");
        silk.tag = "Bullet";
        silk.AddComponent<Rigidbody2D>();
        silk.AddComponent<BoxCollider2D>();
        // The silk tests time against this decay time of 2: the silk is still present after 1.9 s
        // of steps and gone after 2.1 s.
        silk.AddComponent<BulletScript>().decayTime = 2;
        var spider = Engine.Prefab("spider");
        spider.tag = "Player";
        spider.AddComponent<Rigidbody2D>();
        spider.AddComponent<BoxCollider2D>();
        spider.AddComponent<Animator>();
        spider.AddComponent<AudioSource>();
        // The bullet field receives the silk prefab itself, so each shot the tests count is a
        // clone named "silk(Clone)".
        Add<PlatformerCharacter2D>(spider, "bullet", silk);
        spider.AddComponent<Platformer2DUserControl>();
        // Make sets the parent before the world position, and the spider prefab sits at the
        // origin, so these checks end up half a unit below and above its centre.
        Make("GroundCheck", 0, -0.5f, spider.transform);
        Make("CeilingCheck", 0, 0.5f, spider.transform);
        var dishes = Asset("Dishes", "Kitchen", TimerLengths.Medium, Metrics.Cleanliness, Rooms.Kitchen);
        var beer = Asset("Beer", "Lounge", TimerLengths.Short, Metrics.Atmosphere, Rooms.Lounge);

        Engine.RegisterScene("StartMenu", () =>
        {
            var manager = Make("GameManager");
            // Every stat starts at 2, so one +1 change gives 3 and a change of -2 brings a stat to
            // zero.
            Add<GameManager>(manager, "_statsStartValue", 2f, "PlayerPrefab", spider);
            // The tests rely on this order: index 0 is the dishes scenario and index 1 the beer
            // scenario.
            Add<ScenarioManager>(manager, "_scenarios", new List<Scenario> { dishes, beer });
            var sound = Make("SoundManager");
            sound.AddComponent<AudioSource>();
            // The clip counts fix the valid indices: ambience 0 to 6, gameplay 0 to 1 and sfx 0 to
            // 34, named "sfx 0" to "sfx 34" and so on.
            Add<SoundManagement>(sound, "ambienceAudioClips", Clips("ambience", 7), "gameplayAudioClips", Clips("gameplay", 2), "sfxAudioClips", Clips("sfx", 35));
            Make("Menu").AddComponent<startMenuButtons>();
            Make("Logo").AddComponent<spinningLogo>();
            Make("Leg").AddComponent<legFollower>();
        });

        Engine.RegisterScene("RoomSelect", () =>
        {
            var attic = Make("Attic");
            var setter = attic.AddComponent<attributesSetter>();
            attic.AddComponent<flyCounter>();
            for (int n = 1; n <= 5; n++)
            {
                // ToList runs the query inside this iteration, so n is still the current arm; each
                // arm gets five pictures, named "arm3 0" to "arm3 4" for arm 3.
                Set(setter, "arm" + n, Enumerable.Range(0, 5).Select(i => Picture("arm" + n + " " + i, attic).gameObject).ToList());
            }
            for (int n = 1; n <= 3; n++)
            {
                Set(setter, "fly" + n, Make("fly" + n, 0, 0, attic.transform));
            }
            foreach (var letter in new[] { "A", "B", "C", "D" })
            {
                Set(setter, letter, Make(letter, 0, 0, attic.transform));
            }
            setter.cal = Picture("cal", attic);
            // There are eight day sprites, "day 0" to "day 7"; the first attic visit shows "day
            // 7".
            setter.optionAs = Enumerable.Range(0, 8).Select(i => new Sprite { name = "day " + i }).ToList();
            foreach (var (room, scenario) in new[] { ("Kitchen", dishes), ("Lounge", beer) })
            {
                // The Kitchen button sits at x = -2 and the Lounge button at x = 2, and each scene
                // name equals its room name.
                var button = Make(room, room == "Kitchen" ? -2 : 2, 0);
                button.AddComponent<BoxCollider2D>();
                Add<mouseOverRoonm>(button, "thisRoomName", room, "sceneToLoad", room, "whatScenarioAmI", scenario);
            }
        });

        Engine.RegisterScene("Kitchen", () =>
        {
            Room(dishes, spider);
            var happy = Make("Happy housemate", 6, -3);
            happy.SetActive(false);
            var plates = Make("Plates", -3, -3);
            // WinSoundName 0 selects the gameplay clip "gameplay 0".
            var platesProp = Prop(plates, "_shortName", "plates", "WinOnShoot", true, "WinSoundName", 0, "WinSoundVolume", 1);
            Add<PlatesIntoSink>(plates, "positions", new[] { Make("Sink top", 0, -3).transform, Make("Sink bottom", 0, -4).transform }, "speed", 5f, "happy", happy);
            Make("Clean plates", -3, -3, plates.transform).SetActive(false);
            // The sponge points at the plates' Prop through WinnerFriend; the tests win the
            // kitchen by making these two touch.
            Prop(Make("Sponge", 3, -3), "_shortName", "sponge", "WinnerFriend", platesProp);
            var housemate = Make("Housemate", 5, -3);
            Add<CharacterGrounding>(housemate, "leftFoot", Make("Left foot", 4.8f, -3.4f, housemate.transform).transform,
                "rightFoot", Make("Right foot", 5.2f, -3.4f, housemate.transform).transform, "maxDistance", 0.5f, "layerMask", (LayerMask)(1 << 8));
            var music = Make("Music");
            music.AddComponent<ambienceSoundDishes>();
            music.AddComponent<dishesMusic>();
        });

        Engine.RegisterScene("Lounge", () =>
        {
            Room(beer, spider);
            var happy = Make("Happy housemate", 6, -3);
            happy.SetActive(false);
            var sad = Make("Sad housemate", 6, -3);
            sad.AddComponent<BoxCollider2D>();
            // The Animator added here is the same one handed to sadhousemateAnimation, so both
            // work on one component.
            sad.AddComponent<sadhousemateAnimation>().animator = sad.AddComponent<Animator>();
            sad.SetActive(false);
            var bottles = Make("Bottles", -3, -3);
            // Indices 1 and 3 select the clips "gameplay 1" and "sfx 3".
            Prop(bottles, "_shortName", "bottles", "WinOnTouch", true, "WinSoundName", 1, "SFXSoundName", 3, "WinSoundVolume", 1, "SFXSoundVolume", 1);
            Add<BottlesScript>(bottles, "HappyPerson", happy, "SadPerson", sad);
            Make("Music").AddComponent<ambienceSoundBeer>();
        });

        SceneManager.LoadScene("StartMenu", LoadSceneMode.Single);
    }

    /// <summary>
    /// The true argument includes inactive objects, so hidden ones such as the happy housemate are
    /// still found; the method returns the first object with the name, or null.
    /// </summary>
    public static GameObject Find(string name) => Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(go => go.name == name);

    /// <summary>
    /// Runs round(seconds / 0.02) engine steps, so 0.04 s is two steps and 1.9 s is 95; anything
    /// under 0.01 s runs none.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// Each room gets a LevelManager with its spawn at (0, -3) and a 20 by 9 box of trigger walls;
    /// the floor goes on layer 8 for the housemate's foot check.
    /// </summary>
    static void Room(Scenario scenario, GameObject spider)
    {
        Add<LevelManager>(Make("LevelManager"), "scenario", scenario, "spawn", Make("Spawn", 0, -3).transform, "playerPrefab", spider);
        Wall("Floor", 0, -4, 20, 1).layer = 8;
        Wall("Left Wall", -10, 0, 1, 9);
        Wall("Right Wall", 10, 0, 1, 9);
        Wall("Ceiling", 0, 4.5f, 20, 1);
    }

    static GameObject Wall(string name, float x, float y, float width, float height)
    {
        var wall = Make(name, x, y);
        Add<BoxCollider2D>(wall, "isTrigger", true, "size", new Vector2(width, height));
        return wall;
    }

    /// <summary>
    /// The renderer and collider are added before Prop itself, so they are already on the object
    /// when Prop is attached.
    /// </summary>
    static Prop Prop(GameObject go, params object[] fields)
    {
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        return Add<Prop>(go, fields);
    }

    static SpriteRenderer Picture(string name, GameObject parent) => Make(name, 0, 0, parent.transform).AddComponent<SpriteRenderer>();

    /// <summary>
    /// The parent is set before the position, and position is in world space, so x and y are world
    /// coordinates even for child objects.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// The scenario's fields are set by name through reflection, so they may be private.
    /// </summary>
    public static Scenario Asset(string name, string scene, TimerLengths timer, Metrics reward, Rooms room)
    {
        var scenario = new Scenario { name = name };
        Set(scenario, "_sceneName", scene);
        Set(scenario, "_timerLength", timer);
        Set(scenario, "_reward", reward);
        Set(scenario, "_room", room);
        return scenario;
    }

    static List<AudioClip> Clips(string list, int count) => Enumerable.Range(0, count).Select(i => new AudioClip { name = list + " " + i }).ToList();

    /// <summary>
    /// fields alternates names and values and must have an even length; each pair is written with
    /// Set after the component is added.
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        var component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    /// <summary>
    /// Finds public or non-public instance fields on the runtime type; a name that matches none
    /// makes GetField return null, and the call then throws.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
