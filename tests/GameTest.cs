/*
 * Shared helpers for the game tests: looking objects up by name, reading private fields, listing
 * the clips the sound manager's AudioSource has played, moving to the attic or into a room, and
 * faking collider contact and separation.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, from an empty world, with the console captured.
public abstract class GameTest
{
    protected readonly StringWriter Log = new StringWriter();

    protected GameTest()
    {
        // The console is redirected before Game.Start, so messages written during start-up land in
        // Log too.
        System.Console.SetOut(Log);
        Game.Start();
        Engine.Step();
    }

    protected static GameManager Manager => GameManager.Instance;

    protected static GameObject Find(string name) => Game.Find(name);

    /// <summary>
    /// Only non-public instance fields are found, such as CharacterGrounding's isGrounded.
    /// </summary>
    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    protected static AudioSource Speaker => Find("SoundManager").GetComponent<AudioSource>();

    protected static string[] Played() => Speaker.played.Select(clip => clip.name).ToArray();

    protected static void ToAttic()
    {
        SceneManager.LoadScene("RoomSelect", LoadSceneMode.Single);
        Engine.Step();
    }

    /// <summary>
    /// Visits the attic, which spends an action, clicks the room's button and waits two steps;
    /// returns the spawned spider clone, or null if none appeared.
    /// </summary>
    protected static GameObject Level(string room)
    {
        ToAttic();
        Find(room).SendMessage("OnMouseUp");
        Game.Wait(0.04f);
        return Find("spider(Clone)");
    }

    /// <summary>
    /// Both named objects must exist and carry a Collider2D.
    /// </summary>
    protected static void Touch(string a, string b) => Engine.Touch(Find(a).GetComponent<Collider2D>(), Find(b).GetComponent<Collider2D>());

    protected static void Part(string a, string b) => Engine.Part(Find(a).GetComponent<Collider2D>(), Find(b).GetComponent<Collider2D>());
}
