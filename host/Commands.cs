/*
 * The user's acts as typed commands, one a line: each is delivered to the scene, then one frame
 * runs (wait runs as many as its time takes). show prints the scene as a person would see it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Turns typed commands into acts on the scene. Program calls Start once before reading any
/// command, and every later command works on whatever EngineLoop currently holds in Objects.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Seconds per simulated frame, which gives 50 frames a second; "wait 1" runs Round(1 / 0.02) =
    /// 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;
    /// <summary>
    /// Makes sure Register and the sceneLoaded subscription happen only once. Without it, a second
    /// Start would add every scene again and subscribe OnSceneLoaded twice, so each scene name
    /// would print twice.
    /// </summary>
    private static bool _registered;

    // Registers the scenes and loads the start scene.
    public static void Start()
    {
        if (!_registered)
        {
            _registered = true;
            Scenes.Register();
            SceneManager.sceneLoaded += OnSceneLoaded;
        }
        // LoadScene only marks the scene as pending. The frame below is the one that builds it and
        // runs its scripts' Start, but no Update runs before the first command.
        SceneManager.LoadScene(Scenes.StartScene);
        EngineLoop.Frame(FrameTime);
    }

    // The camera starts with a scene that holds it.
    private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Console.WriteLine("scene " + scene.name);
        // Only a scene whose builder made an object named ARCamera starts the camera.
        if (GameObject.Find("ARCamera"))
        {
            VuforiaBehaviour.Instance.StartCamera();
        }
    }

    // Carries out one command; false when the session ends.
    public static bool Run(string line)
    {
        // Runs of spaces are dropped, so "wait  1" still gives two words, and a blank line gives
        // none.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing argument, a number that fails to parse or an unknown object is printed as an
        // error. The session then goes on without running a frame.
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "":
                    return true;
                case "wait":
                    // The frame count is the time divided by FrameTime and rounded, so "wait 1.5"
                    // runs 75 frames. A zero or negative time runs none, and the loop stops early
                    // once a script asks to quit.
                    for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0 && !EngineLoop.QuitRequested; i--)
                    {
                        EngineLoop.Frame(FrameTime);
                    }
                    // wait runs its own frames, so it returns here and skips the single frame at
                    // the end.
                    return !EngineLoop.QuitRequested;
                case "call":
                    // Every word after the method name becomes an argument, still as a string.
                    Call(Find(words[1]), words[2], words.Skip(3).ToArray());
                    break;
                case "key":
                    // The argument, if any, is ignored; Escape is the only key that KeyCode has.
                    EngineLoop.PressKey(KeyCode.Escape);
                    break;
                case "touch":
                    // The touch counts only during the frame that follows, because Frame clears it
                    // at the end.
                    EngineLoop.Touch();
                    break;
                case "scroll":
                    // Only sets the velocity; the frame that follows moves the content. The y
                    // value is zero when it is left out, as in "scroll scroll 0".
                    Find(words[1]).GetComponent<ScrollRect>().velocity = new Vector2(Number(words[2]), words.Length > 3 ? Number(words[3]) : 0);
                    break;
                case "pointer":
                    Pointer(Find(words[1]), words[2]);
                    break;
                case "track":
                case "lose":
                    // Looks through every object, active or not, for the first trackable with this
                    // exact name, such as shell_03_B. If none matches, First throws and the error
                    // is printed.
                    EngineLoop.Objects.SelectMany(o => o.GetComponents<TrackableBehaviour>()).First(t => t.TrackableName == words[1])
                        .SetStatus(words[0] == "track" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
                    break;
                case "pause":
                case "resume":
                    VuforiaBehaviour.Instance.SetPaused(words[0] == "pause");
                    break;
                case "show":
                    // show runs no frame, so looking at the scene never changes it.
                    Show(words.Length > 1 ? Find(words[1]).transform : null);
                    return true;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("unknown command " + words[0]);
                    return true;
            }
        }
        catch (Exception e)
        {
            // A method called through reflection has its exception wrapped in
            // TargetInvocationException, so the inner exception's message is the one printed.
            Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            return true;
        }
        // The frame that follows every acting command; a quit asked for during it ends the
        // session.
        EngineLoop.Frame(FrameTime);
        return !EngineLoop.QuitRequested;
    }

    private static float Number(string word)
    {
        // Uses invariant culture, so "0.5" parses the same everywhere; "0,5" throws a
        // FormatException, which Run prints.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // An object of the scene by name, an active one first.
    private static GameObject Find(string name)
    {
        // Sorts on false before true, so an active object beats an inactive one of the same name.
        // OrderBy is stable, so among equals the one earlier in Objects wins.
        GameObject found = EngineLoop.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            throw new ArgumentException("no object " + name);
        }
        return found;
    }

    // A button's On Click: the method of the object or of its first component that has one that
    // takes these arguments.
    private static void Call(GameObject gameObject, string method, string[] args)
    {
        // The GameObject itself is tried first, then its components in their order.
        foreach (object target in new object[] { gameObject }.Concat(gameObject.GetComponents<Component>()))
        {
            // GetMethods returns public methods only, so just those with the right name and number
            // of parameters are candidates.
            foreach (MethodInfo info in target.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == args.Length))
            {
                object[] values;
                try
                {
                    // If a word does not parse as the parameter's type (for example "x" for an
                    // int), that overload is skipped. Other conversion failures, such as
                    // InvalidCastException for a type without IConvertible, go up to Run's catch.
                    values = info.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                }
                catch (FormatException)
                {
                    continue;
                }
                info.Invoke(target, values);
                return;
            }
        }
        // Reached only when no component has a matching overload whose arguments all converted.
        throw new ArgumentException(gameObject.name + " has no method " + method + " for these arguments");
    }

    private static void Pointer(GameObject gameObject, string act)
    {
        // The same empty event data is passed to every handler for this act.
        PointerEventData data = new PointerEventData();
        // Every component that has the handler gets the act; those without it are skipped.
        foreach (Component component in gameObject.GetComponents<Component>())
        {
            switch (act)
            {
                case "click":
                    (component as IPointerClickHandler)?.OnPointerClick(data);
                    break;
                case "enter":
                    (component as IPointerEnterHandler)?.OnPointerEnter(data);
                    break;
                case "exit":
                    (component as IPointerExitHandler)?.OnPointerExit(data);
                    break;
                case "down":
                    (component as IPointerDownHandler)?.OnPointerDown(data);
                    break;
                case "up":
                    (component as IPointerUpHandler)?.OnPointerUp(data);
                    break;
                default:
                    // An unknown act throws at the first component checked, before any handler
                    // runs.
                    throw new ArgumentException("unknown pointer act " + act);
            }
        }
    }

    /// <summary>
    /// Without a name, prints the scene name and then each root object's tree. With a name, prints
    /// only that object's subtree.
    /// </summary>
    private static void Show(Transform only)
    {
        if (only == null)
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        }
        foreach (GameObject gameObject in EngineLoop.Objects.Where(o => only == null ? o.transform.parent == null : o == only.gameObject))
        {
            Show(gameObject.transform, "");
        }
    }

    // Per object: name, whether active, text, texture or sprite, colour, canvas and button state,
    // position, size, scale and turn.
    private static void Show(Transform transform, string indent)
    {
        GameObject gameObject = transform.gameObject;
        RectTransform rect = (RectTransform)transform;
        // Uses activeSelf, so the child of an inactive parent is not itself marked inactive.
        string line = indent + gameObject.name + (gameObject.activeSelf ? "" : " (inactive)");
        Text text = gameObject.GetComponent<Text>();
        RawImage rawImage = gameObject.GetComponent<RawImage>();
        Image image = gameObject.GetComponent<Image>();
        Graphic graphic = gameObject.GetComponent<Graphic>();
        Canvas canvas = gameObject.GetComponent<Canvas>();
        Button button = gameObject.GetComponent<Button>();
        line += text != null ? " text \"" + text.text + "\"" : "";
        // The UnityEngine.Object bool test prints "none" for a missing texture. The same test
        // covers the sprite below.
        line += rawImage != null ? " texture " + (rawImage.texture ? rawImage.texture.name : "none") : "";
        line += image != null ? " sprite " + (image.sprite ? image.sprite.name : "none") : "";
        line += graphic != null ? " colour " + graphic.color : "";
        line += canvas != null ? " canvas " + (canvas.enabled ? "on" : "off") : "";
        line += button != null ? " button " + (button.interactable ? "on" : "off") : "";
        // Formatted with invariant culture. Scale shows only x, with up to two decimals (1.5
        // prints as "1.5", 1 as "1"). Turn is the world y angle with one decimal.
        line += FormattableString.Invariant($" at {rect.anchoredPosition} size {rect.sizeDelta} scale {rect.localScale.x:0.##} turn {rect.rotation.eulerAngles.y:0.#}");
        Console.WriteLine(line);
        // Children are printed depth-first in child order, each level indented two more spaces.
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent + "  ");
        }
    }
}
