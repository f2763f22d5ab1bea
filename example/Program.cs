// The host: does Unity's part. It registers the scenes, loads the first, runs frames and takes a
// player's input as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The game's seed comes from the first argument and defaults to 1, so "Program 7" seeds Random
    /// with 7; a non-numeric argument makes int.Parse throw before any scene is built. The exit
    /// code is 1 when Engine.exceptions is above zero, otherwise 0.
    /// </summary>
    public static int Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
        Console.WriteLine("exceptions: " + Engine.exceptions);
        return Engine.exceptions > 0 ? 1 : 0;
    }

    /// <summary>Registers the scenes, seeds Random and loads level 0.</summary>
    public static void Start(int seed)
    {
        // The scenes must be registered before LoadLevel(0), which picks the first registered
        // scene, "splash".
        Scenes.Register();
        // Random is seeded before the level loads, so anything random done while building or
        // running a scene repeats for the same seed.
        UnityEngine.Random.InitState(seed);
        Application.LoadLevel(0);
        Engine.Frame();
    }

    /// <summary>
    /// Parsing with the invariant culture means "0.5" reads the same on every machine; a
    /// non-numeric word throws FormatException.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>Runs one command; blank lines and lines starting with # are skipped.</summary>
    public static void Command(string line)
    {
        // Empty entries are dropped, so "click   retry" gives two words; rest rejoins the
        // remaining words with single spaces, so a name typed with extra spaces still matches.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            // A wait with no number makes words[1] throw IndexOutOfRangeException; the same holds
            // for key, hold and tilt.
            case "wait": Engine.Run(Number(words[1])); break;
            case "click": Click(rest); break;
            case "key":
                // The key is released and one frame is run, so the release is seen for that single
                // frame.
                Input.ReleaseKey(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame();
                break;
            case "touch":
                // Each touch takes four words (phase, x, y, tapCount), and the count is
                // (words.Length - 1) / 4, so leftover words are ignored: "touch Began 10 20 1
                // Ended 30 40 2" has 9 words and gives (9 - 1) / 4 = 2 touches.
                Input.touches = Enumerable.Range(0, (words.Length - 1) / 4).Select(i => new Touch
                {
                    phase = Enum.Parse<TouchPhase>(words[1 + 4 * i]),
                    position = new Vector2(Number(words[2 + 4 * i]), Number(words[3 + 4 * i])),
                    tapCount = int.Parse(words[4 + 4 * i])
                }).ToArray();
                Engine.Frame();
                // The touches are cleared after one frame, so a touch command lasts exactly that
                // frame.
                Input.touches = new Touch[0];
                break;
            // Hold runs no frame: x is set, y and z are 0, and Fire1 stays down through later
            // waits until a release command.
            case "hold":
                Input.mousePosition = new Vector3(Number(words[1]), 0, 0);
                Input.SetButton("Fire1", true);
                break;
            case "release": Input.SetButton("Fire1", false); break;
            // Only the x of the acceleration is set, and it persists until the next tilt.
            case "tilt": Input.acceleration = new Vector3(Number(words[1]), 0, 0); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// The first clickable button whose name matches exactly is used; its handler is found by name
    /// on the runtime type of its target and invoked with no arguments.
    /// </summary>
    static void Click(string name)
    {
        Button button = Clickable().FirstOrDefault(b => b.name == name);
        if (button == null)
        {
            Console.WriteLine("no button " + name);
            return;
        }
        MethodInfo method = button.onClickTarget.GetType().GetMethod(button.onClickMethod);
        try
        {
            method.Invoke(button.onClickTarget, null);
        }
        catch (TargetInvocationException e)
        {
            // A handler's own exception arrives wrapped in TargetInvocationException, so the inner
            // one is unwrapped before it is passed to Engine.Report.
            Engine.Report(e.InnerException);
        }
    }

    /// <summary>
    /// Prints the scene name, each enabled Text and each enabled Image that has a sprite, then the
    /// clickable button names.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (Behaviour b in UnityEngine.Object.FindObjectsOfType<Behaviour>().Where(b => b.enabled))
        {
            // Newlines are turned into spaces so each text prints on one line.
            if (b is Text text) Console.WriteLine(text.name + ": " + text.text.Replace("\n", " "));
            else if (b is Image image && image.sprite != null) Console.WriteLine(image.name + ": image " + image.sprite.name);
        }
        Console.WriteLine("buttons: " + string.Join(", ", Clickable().Select(b => b.name)));
    }

    /// <summary>The active, enabled and interactable buttons, in creation order.</summary>
    static Button[] Clickable()
    {
        // Buttons that are disabled or not interactable, such as the shop's "selected" markers,
        // are left out of both click and show.
        return UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.enabled && b.interactable).ToArray();
    }
}
