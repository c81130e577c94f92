// The host's part of the engine: starts the game's scenes, runs the frames and takes the
// player's input as typed commands. Every outcome comes from the scripts in src/.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Owns one game session: builds the assets, tells the engine to build scenes from them, and turns
/// each typed command into frames, with any input delivered in the first.
/// </summary>
public class Host
{
    /// <summary>
    /// Game seconds per frame: wait 1 runs 50 frames.
    /// </summary>
    public const float FrameStep = 0.02f;
    public const string Help = "commands: click NAME | hover NAME | leave NAME | drag NAME DX DY | slide NAME VALUE | key NAME | wait SECONDS | look | quit";

    public readonly GameAssets Assets;
    public bool Stopped { get; private set; }

    public Host(string scene = "Intro")
    {
        // Reset must come first so nothing from an earlier session survives, and BuildScene must
        // be set before Load, which calls it.
        Engine.Reset();
        Assets = new GameAssets();
        Engine.BuildScene = name => Scenes.Build(name, Assets);
        Engine.Load(scene);
    }

    public string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Runs one command line; every line runs at least one frame.</summary>
    public void Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0].ToLowerInvariant() : "";
        string rest = string.Join(" ", words.Skip(1));
        Action input = null;
        switch (verb)
        {
            case "quit": Stopped = true; return;
            case "wait": Wait(Number(rest)); return;
            // Runs a frame before printing, so pending Starts, destroys and scene loads are
            // already visible.
            case "look": Frame(); Console.WriteLine(Look()); return;
            case "key":
                if (Enum.TryParse(rest, true, out KeyCode key)) input = () => Input.PressKey(key);
                else Console.WriteLine("no key named " + rest);
                break;
            case "click": input = With(rest, g => EventSystem.current.Click(g)); break;
            case "hover": input = With(rest, g => EventSystem.current.PointerEnter(g)); break;
            case "leave": input = With(rest, g => EventSystem.current.PointerExit(g)); break;
            case "drag":
                // The last two words are the distance and the rest is the name: drag Big Button 10
                // -5 drags Big Button by (10, -5).
                input = With(string.Join(" ", words.Skip(1).SkipLast(2)), g =>
                    EventSystem.current.Drag(g, new Vector2(Number(words[^2]), Number(words[^1]))));
                break;
            case "slide":
                input = With(string.Join(" ", words.Skip(1).SkipLast(1)), g =>
                    EventSystem.current.Drag(g, Vector2.zero, () => g.GetComponent<Slider>().value = Number(words[^1])));
                break;
            // A blank or unknown line still runs one frame, with no input.
            case "": break;
            default: Console.WriteLine(Help); break;
        }
        Frame(input);
    }

    /// <summary>Runs frames for that much game time.</summary>
    public void Wait(float seconds)
    {
        // The 0.001 keeps float error just above a whole quotient from adding a frame; 0.05 s
        // gives 2.5, so 3 frames, and zero or negative seconds still run one.
        int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameStep - 0.001));
        for (int i = 0; i < frames && !Stopped; i++) Frame();
    }

    void Frame(Action input = null)
    {
        Engine.Frame(FrameStep, input);
        if (Application.quitRequested) Stopped = true;
    }

    static float Number(string text) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;

    // The input reaches the object as the frame runs; the object is looked up now, as the player sees it.
    Action With(string name, Action<GameObject> act)
    {
        // When nothing is found, a note is printed and the input is null, so the frame still runs.
        GameObject g = Find(name);
        if (g == null) Console.WriteLine("nothing named " + name + " here");
        return g == null ? null : () => act(g);
    }

    /// <summary>The active object of that name, or showing that picture; one that takes a click first.</summary>
    public GameObject Find(string name) =>
        Engine.Objects.Where(g => g.activeInHierarchy && (g.name == name || Picture(g) == name))
            .OrderBy(g => TakesClick(g, true) ? 0 : 1).FirstOrDefault();

    /// <summary>
    /// Null if nothing matches, or if the match Find picks lacks T even though another match has
    /// it.
    /// </summary>
    public T Find<T>(string name) where T : Component => Find(name)?.GetComponent<T>();

    /// <summary>The scene's name, then each active object that shows something.</summary>
    public string Look()
    {
        var text = new StringBuilder("[" + Scene + "]");
        foreach (GameObject g in Engine.Objects.Where(o => o.transform.parent == null).SelectMany(o => o.Tree()))
        {
            if (!g.activeInHierarchy) continue;
            TMP_Text label = g.GetComponent<TMP_Text>();
            Slider slider = g.GetComponent<Slider>();
            // Enabled non-empty text wins, then an enabled image's sprite name, then a slider
            // value; line breaks become " / " to keep each object on one line.
            string shown = label != null && label.enabled && !string.IsNullOrEmpty(label.text) ? "\"" + label.text.Replace("\r", "").Replace("\n", " / ") + "\""
                : Picture(g) != null ? "[" + Picture(g) + "]"
                : slider != null ? slider.value.ToString("0.##", CultureInfo.InvariantCulture)
                : null;
            // Only the object's own handler counts here, whereas Find also accepts one on a
            // parent, so (click) marks the object that holds the handler.
            bool click = TakesClick(g, false);
            if (shown == null && !click) continue;
            text.Append("\n  ").Append(g.name);
            if (shown != null) text.Append(": ").Append(shown);
            if (click) text.Append("  (click)");
        }
        return text.ToString();
    }

    static string Picture(GameObject g)
    {
        Image image = g.GetComponent<Image>();
        return image != null && image.enabled && image.sprite != null ? image.sprite.name : null;
    }

    static bool TakesClick(GameObject g, bool fromParents)
    {
        // With fromParents false the step sets t to null, so only g itself is checked.
        for (Transform t = g.transform; t != null; t = fromParents ? t.parent : null)
            if (t.GetComponent<IPointerClickHandler>() != null) return true;
        return false;
    }
}
