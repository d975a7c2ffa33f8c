// The start: loads StartMenu and runs frames while it reads commands, one a line, from standard input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Runs until standard input ends, a line reads quit, or Application.Quit raises quitting; each
    /// line is trimmed and handed to Run.
    /// </summary>
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Game.Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Only argument, format and index errors are printed, and the loop then reads the next
            // line; any other exception leaves Main and ends the program.
            try
            {
                Run(line.Trim());
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    static void Run(string line)
    {
        // Splits a command into verb and rest, then splits rest into its last word and everything
        // before it: "button Start Menu OnClick" gives front "Start Menu" and last "OnClick", and
        // "mouse 3 4" gives front "3" and last "4".
        var verb = line.Split(' ')[0];
        var rest = line.Substring(verb.Length).Trim();
        var last = rest.Split(' ').Last();
        var front = rest.Substring(0, rest.Length - last.Length).Trim();
        // Reads the i-th comma-separated name in rest, so "touch Player, Coin" pairs Player with
        // Coin; with only one name, index 1 throws IndexOutOfRangeException, which Main reports.
        Collider2D Collider(int i) => Find(rest.Split(',')[i].Trim()).GetComponent<Collider2D>() ?? throw new ArgumentException("no collider on " + rest);
        switch (verb)
        {
            case "wait": Game.Wait(Number(rest)); break;
            case "axis": Engine.SetAxis(front, Number(last)); break;
            case "press": Engine.Press(rest); break;
            case "mouse": Engine.SetMouse(new Vector3(Number(front), Number(last), 0)); break;
            case "click": Find(rest).SendMessage("OnMouseUp"); break;
            case "button": Find(front).SendMessage(last); break;
            case "touch": Engine.Touch(Collider(0), Collider(1)); break;
            case "part": Engine.Part(Collider(0), Collider(1)); break;
            case "show": Show(Find(rest)); break;
            default: Console.WriteLine("unknown command: " + verb); break;
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same way under every locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => Game.Find(name) ?? throw new ArgumentException("no object named " + name);

    static void Show(GameObject go)
    {
        Console.WriteLine($"{go.name}: active {go.active}, position {go.transform.position}");
        foreach (var c in go.GetComponents<Component>())
        {
            Console.WriteLine("  " + c.GetType().Name);
            // Climbs the type chain until Component or MonoBehaviour, so fields declared in script
            // base classes are listed but engine base fields are not; auto-property backing fields
            // print under the property's name.
            for (var t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Console.WriteLine($"    {f.Name.Replace("k__BackingField", "").Trim('<', '>')}: {Format(f.GetValue(c))}");
                }
            }
        }
    }

    /// <summary>
    /// Unity objects go through the overloaded ==, so destroyed ones print null; the string and
    /// dictionary cases come before IEnumerable because both would also match it.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        Object o => o == null ? "null" : o.name,
        string s => s,
        LayerMask mask => mask.value.ToString(),
        IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => Format(k) + ": " + Format(d[k]))) + "}",
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture)
    };
}
