// The host: does the engine's part. It registers the scenes, runs the frame loop, turns commands
// into taps, drags and the back key, and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const string Help = "commands: tap <button>, drag <letters>, back, scroll <scrollbar> <value>, wait <seconds>";
    static bool registered;

    /// <summary>Opens the title screen.</summary>
    public static string Start()
    {
        if (!registered)
        {
            SceneManager.Register("playScene", 1, Scenes.PlayScene);
            SceneManager.Register("chapters", 2, Scenes.Chapters);
            SceneManager.Register("GameScene", 3, Scenes.GameScene);
            registered = true;
        }
        Application.hasQuit = false;
        SceneManager.LoadScene("playScene");
        Frames(2);
        return Screen();
    }

    /// <summary>Runs one command and the frames it needs, and returns the screen.</summary>
    public static string Do(string command)
    {
        var words = command.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "", said = "";
        switch (words[0].ToLowerInvariant())
        {
            case "tap": said = Tap(arg); break;
            case "drag": said = Drag(arg.ToUpperInvariant()); break;
            case "back": Input.keyDown = KeyCode.Escape; break;
            case "scroll":
                int space = arg.LastIndexOf(' ');
                var bar = Find<Scrollbar>(b => Is(b.name, arg.Substring(0, Math.Max(space, 0))));
                if (bar == null || !float.TryParse(arg.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) said = "no such scrollbar or value";
                else Engine.Safely(() => bar.value = value);
                break;
            case "wait":
                if (double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) Frames((int)Math.Round(seconds / Engine.deltaTime));
                else said = "wait how many seconds?";
                break;
            case "": break;
            default: said = Help; break;
        }
        Frames(2);
        return (said == "" ? "" : said + "\n") + Screen();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.hasQuit; i++) Engine.Step();
    }

    static bool Is(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    static T Find<T>(Func<T, bool> match) where T : Behaviour =>
        Engine.Loaded().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null && match(c));

    /// <summary>The text of child 0, the label of a button, or its name.</summary>
    static string ButtonLabel(GameObject go) =>
        (go.transform.childCount > 0 ? go.transform.GetChild(0).GetComponent<Text>()?.text : null) ?? go.name;

    static string Tap(string name)
    {
        var button = Find<Button>(b => b.enabled && (Is(b.name, name) || Is(ButtonLabel(b.gameObject), name)));
        if (button == null) return "no button " + name;
        Engine.Safely(button.onClick.Invoke);
        return "";
    }

    /// <summary>
    /// As the event system does: pointer down on the first letter's handle, begin drag, a move onto
    /// each next letter with a frame after each, then release and end drag.
    /// </summary>
    static string Drag(string letters)
    {
        var tiles = new List<Transform>();
        foreach (char letter in letters)
        {
            var tile = Engine.Loaded().Where(g => g.activeInHierarchy && g.tag == "charcters").Select(g => g.transform)
                .FirstOrDefault(t => !tiles.Contains(t) && t.GetChild(0).GetComponent<Text>().text == letter.ToString());
            if (tile == null) return "no letter " + letter;
            tiles.Add(tile);
        }
        if (tiles.Count == 0) return "drag which letters?";
        var panel = tiles[0].parent;
        var handle = panel.GetChild(tiles[0].GetSiblingIndex() + panel.childCount / 3).GetComponent<LineRenderController>();
        var data = new PointerEventData();
        Input.mousePosition = tiles[0].position;
        Engine.Safely(handle.firstchar);
        Engine.Safely(() => handle.OnBeginDrag(data));
        foreach (var tile in tiles.Skip(1))
        {
            Input.mousePosition = tile.position;
            Engine.Safely(() => handle.OnDrag(data));
            Engine.Step();
        }
        Engine.Safely(handle.FirstCharOf);
        Engine.Safely(() => handle.OnEndDrag(data));
        return "";
    }

    /// <summary>
    /// The scene's name, then the active objects that show something: texts (a hidden letter as _,
    /// a half-shown one in lower case), images by sprite name, buttons as &lt;label&gt; or, when
    /// disabled, (label), a lit animation as *, and playing sounds as ♪name.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        foreach (var root in Engine.roots.OrderBy(r => r.kept).ToList()) Print(root, screen);
        return screen.ToString();
    }

    static IEnumerable<GameObject> Children(GameObject go) => Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject);
    static int Height(GameObject go) => Children(go).Select(c => Height(c) + 1).DefaultIfEmpty(0).Max();

    /// <summary>A small object is one line; a larger one prints its children.</summary>
    static void Print(GameObject go, StringBuilder screen)
    {
        if (!go.activeSelf) return;
        string flat = Height(go) <= 2 ? Flat(go) : null;
        if (flat != null && flat.Length <= 100)
        {
            if (flat != "") screen.Append(flat.StartsWith("<") || flat.StartsWith("♪") ? flat + "\n" : go.name + ": " + flat + "\n");
            return;
        }
        string own = Own(go);
        if (own != "") screen.Append(go.name + ": " + own + "\n");
        foreach (var child in Children(go)) Print(child, screen);
    }

    static string Flat(GameObject go)
    {
        if (!go.activeSelf) return "";
        var children = Children(go).Skip(go.GetComponent<Button>() != null ? 1 : 0).Select(Flat);
        return string.Join(" ", new[] { Own(go) }.Concat(children).Where(s => s != ""));
    }

    static string Own(GameObject go)
    {
        var own = "";
        var button = go.GetComponent<Button>();
        if (button != null) own = button.enabled ? "<" + ButtonLabel(go) + ">" : "(" + ButtonLabel(go) + ")";
        var text = go.GetComponent<Text>();
        if (text != null && text.enabled && text.text != "")
            own += text.color.a == 0 ? new string('_', text.text.Length) : text.color.a < 1 ? text.text.ToLowerInvariant() : text.text;
        var image = go.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null && button == null && !HasText(go))
            own += "[" + image.sprite.name + "]";
        var animator = go.GetComponent<Animator>();
        if (animator != null && animator.enabled && animator.anyOn) own += "*";
        var audio = go.GetComponent<AudioSource>();
        if (audio != null && audio.enabled) own += (own == "" ? "" : " ") + "♪" + go.name;
        return own;
    }

    static bool HasText(GameObject go) => go.GetComponent<Text>() != null || Children(go).Any(HasText);
}
