using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the game from typed commands: runs frames, passes keys, touches and button presses to the
/// scripts, and prints what the screen shows after each command.
/// </summary>
public class GameHost
{
    const float FrameTime = 1f / 30;
    readonly string dataFolder;
    readonly List<ButtonClick> swipe = new List<ButtonClick>();

    /// <param name="dataFolder">Where progress is kept between runs.</param>
    public GameHost(string dataFolder) { this.dataFolder = dataFolder; }

    /// <summary>Starts at the home scene.</summary>
    public string Start()
    {
        return Capture(() =>
        {
            Engine.Start(dataFolder);
            Application.bundleIdentifier = StringValues.bundleIdentifier;
            Scenes.Register();
            Engine.LoadScene(0);
            Settle();
        });
    }

    /// <summary>
    /// press Component.Method [n] | tap NAME | swipe LETTERS [hold] | key escape | wait SECONDS | show
    /// </summary>
    public string Run(string line)
    {
        return Capture(() =>
        {
            Console.WriteLine("> " + line);
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : string.Empty;
            switch (words.Length == 0 ? string.Empty : words[0])
            {
                case "press": Press(argument, words.Skip(2).Select(int.Parse).Cast<object>().ToArray()); break;
                case "tap": Tap(argument); break;
                case "swipe": Swipe(argument, words.Length < 3 || words[2] != "hold"); break;
                case "key" when argument == "escape": Input.SetKeyDown(KeyCode.Escape); break;
                case "wait": Wait(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": break;
                default: Console.WriteLine("commands: press Component.Method [n], tap NAME, swipe LETTERS [hold], key escape, wait SECONDS, show"); return;
            }
            Settle();
        });
    }

    /// <summary>Calls what a scene button calls: a public method of an active component.</summary>
    void Press(string target, object[] args)
    {
        string[] parts = target.Split('.');
        Component component = Engine.All().SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == parts[0]);
        MethodInfo method = component == null || parts.Length < 2 ? null : component.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public);
        if (method == null) Console.WriteLine("nothing on screen has " + target);
        else Invoke(() => method.Invoke(component, args));
    }

    /// <summary>Clicks a button whose onClick the scripts wired.</summary>
    void Tap(string name)
    {
        Button button = Engine.All().Where(go => go.name == name).Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) Console.WriteLine("no button " + name);
        else Invoke(button.onClick.Invoke);
    }

    /// <summary>
    /// Touches down on the first letter (unless a swipe is under way), moves across the rest a frame
    /// each, and lifts when asked.
    /// </summary>
    void Swipe(string letters, bool lift)
    {
        ButtonClick[] grid = Engine.All().Select(go => go.GetComponent<ButtonClick>()).Where(b => b != null).ToArray();
        foreach (char letter in letters.ToUpperInvariant())
        {
            ButtonClick button = grid.Where(b => b.GetComponentInChildren<Text>().text == letter.ToString())
                .OrderBy(swipe.Contains).FirstOrDefault();
            if (button == null)
            {
                Console.WriteLine("no letter " + letter);
                continue;
            }
            Input.SetTouch(swipe.Count == 0 ? TouchPhase.Began : TouchPhase.Moved);
            if (swipe.Count == 0) button.OnPointerDown(new PointerEventData());
            else button.OnPointerEnter(new PointerEventData());
            swipe.Add(button);
            Engine.Frame(0);
        }
        if (!lift || swipe.Count == 0) return;
        Input.SetTouch(TouchPhase.Ended);
        swipe[0].OnPointerUp(new PointerEventData());
        swipe.Clear();
        Engine.Frame(0);
    }

    void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
    }

    /// <summary>Runs frames until the scene shown has started and built what it builds at once.</summary>
    static void Settle()
    {
        for (int frames = 2, i = 0; i < frames && i < 20; i++)
        {
            if (Engine.Frame(0)) frames = i + 3;
        }
    }

    static void Invoke(Action action)
    {
        try { action(); }
        catch (TargetInvocationException e) { Console.WriteLine("error: " + e.InnerException); }
    }

    /// <summary>Runs an action and returns what it printed, then what the screen shows.</summary>
    public string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
            if (Engine.Quitting) return output.ToString();
            Console.WriteLine("[" + Engine.SceneName + "]");
            foreach (GameObject root in Engine.RootObjects.ToArray()) Show(root, 0);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// One line per active object with its texts, canvas alpha, animator state and lock overlay; a
    /// small group below a root is folded into one line.
    /// </summary>
    static void Show(GameObject go, int depth)
    {
        if (!go.activeSelf) return;
        List<GameObject> below = Below(go).ToList();
        bool fold = depth > 0 && below.Count <= 8 && below.All(b => Depth(b, go) <= 2);
        string line = new string(' ', 2 * depth) + go.name + Facts(go, false);
        if (fold) line += string.Concat(below.Select(b => Facts(b, b.name != "Text")));
        Console.WriteLine(line);
        if (fold) return;
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }

    static IEnumerable<GameObject> Below(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            if (!child.activeSelf) continue;
            yield return child;
            foreach (GameObject next in Below(child)) yield return next;
        }
    }

    static int Depth(GameObject go, GameObject top) { return go == top ? 0 : 1 + Depth(go.transform.parent.gameObject, top); }

    static string Facts(GameObject go, bool named)
    {
        string facts = string.Empty;
        Text text = go.GetComponent<Text>();
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        Animator animator = go.GetComponent<Animator>();
        Image image = go.GetComponent<Image>();
        if (text != null) facts += " \"" + text.text + "\"";
        if (group != null) facts += " alpha " + Math.Round(group.alpha, 3);
        if (animator != null) facts += " state " + animator.GetInteger("State");
        if (go.name == "Fad" && image.enabled) facts += " locked";
        return named && facts.Length > 0 ? " " + go.name + facts : facts;
    }
}
