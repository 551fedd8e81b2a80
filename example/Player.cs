// The start's player: takes the player's actions, one a line, and does them on the running game.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    /// <summary>Registers the scenes and opens the Start screen.</summary>
    public static void Begin()
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("Start");
        Host.Step();
        Host.Step();
    }

    /// <summary>
    /// tap OBJECT[#N] [METHOD], type OBJECT TEXT, back, wait SECONDS, show, quit. OBJECT#N is the
    /// N-th active object of that name.
    /// </summary>
    public static void Do(string line)
    {
        // At most three words are kept, and the third holds the rest of the line, so "type Name
        // hello world" gives words[2] "hello world". A blank line does nothing.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // The object is looked up for any command with a second word. "wait abc" fails to parse
        // and finds no abc, so default prints "no abc here".
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        // Tap's reflection call wraps a thrown exception, so the inner message is printed. Bad
        // slider text fails in float.Parse and is printed the same way.
        try { Act(words, target, line); }
        catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
    }

    static void Act(string[] words, GameObject target, string line)
    {
        switch (words[0])
        {
            case "tap" when target != null:
                Tap(target, words.Length > 2 ? words[2] : null);
                Host.Step();
                break;
            case "type" when target != null:
                if (target.GetComponent<InputField>() is InputField field) field.text = words.Length > 2 ? words[2] : "";
                else if (target.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(words[2]);
                else Console.WriteLine("cannot type into " + words[1]);
                Host.Step();
                break;
            case "back":
                Host.PressBack();
                Host.Step();
                break;
            case "wait" when words.Length > 1 && float.TryParse(words[1], out float seconds):
                Host.Run(seconds);
                break;
            case "show":
                Console.WriteLine("scene " + Host.sceneName);
                // Only active roots with a nonzero x scale are listed. This leaves out the
                // zero-scale objects that Scenes.Hidden builds.
                foreach (GameObject go in Host.Scene.Where(g => g.activeInHierarchy && g.transform.parent == null && g.transform.localScale.x != 0)) Show(go, "  ");
                break;
            case "quit":
                Host.quit = true;
                break;
            default:
                // A second word that names nothing found gives "no NAME here". Other unmatched
                // lines, such as "fly", are echoed whole.
                Console.WriteLine(words.Length > 1 && target == null ? "no " + words[1] + " here" : "cannot do: " + line);
                break;
        }
    }

    /// <summary>
    /// "Text#3" skips two active objects named Text in Host.Scene order and returns the third, or
    /// null if there are fewer. A missing or non-numeric index means the first.
    /// </summary>
    public static GameObject Find(string spec)
    {
        string[] parts = spec.Split('#');
        int n = parts.Length > 1 && int.TryParse(parts[1], out int k) ? k : 1;
        return Host.Scene.Where(g => g.activeInHierarchy && g.name == parts[0]).Skip(n - 1).FirstOrDefault();
    }

    /// <summary>
    /// Without a method name, the first of these that fits is used: a pointer click handler, then
    /// any OnMouseUp method, private ones included (as in ButtonNoAds), then an interactable
    /// Button.
    /// </summary>
    static void Tap(GameObject target, string method)
    {
        if (method != null)
        {
            // Only the first MonoBehaviour with a public parameterless method of that name is
            // used, and the method is called with no arguments.
            var handler = target.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(method, Type.EmptyTypes) != null);
            if (handler == null) Console.WriteLine(target.name + " has no " + method);
            else handler.GetType().GetMethod(method, Type.EmptyTypes).Invoke(handler, null);
        }
        else if (target.GetComponent<IPointerClickHandler>() is IPointerClickHandler click) click.OnPointerClick(new PointerEventData());
        else if (target.GetComponents<MonoBehaviour>().Any(c => c.GetType().GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null))
            target.SendMessage("OnMouseUp");
        else if (target.GetComponent<Button>() is Button button)
        {
            if (button.interactable) button.onClick.Invoke();
            else Console.WriteLine(target.name + " is not interactable");
        }
        else Console.WriteLine("nothing happens");
    }

    /// <summary>
    /// Children need only activeSelf, since the parent was already listed as active. Each level
    /// indents two more spaces.
    /// </summary>
    static void Show(GameObject go, string indent)
    {
        string text = go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text;
        Console.WriteLine(indent + go.name + (string.IsNullOrEmpty(text) ? "" : ": " + text.Replace("\n", " ")) + Effects(go));
        foreach (Transform child in go.transform)
            if (child.gameObject.activeSelf && child.localScale.x != 0) Show(child.gameObject, indent + "  ");
    }

    /// <summary>What the phone's screen and speaker give for the object, each in brackets.</summary>
    static string Effects(GameObject go)
    {
        var said = new List<string>();
        if (go.GetComponent<Image>()?.sprite is Sprite sprite) said.Add(Short(sprite.name));
        if (go.transform.localScale.y != 1) said.Add("height " + go.transform.localScale.y.ToString("0.##"));
        // The angle is folded into 0 to 360: -90 becomes 270, and a full turn becomes 0 and is not
        // listed.
        float turn = (go.transform.eulerAngles.z % 360 + 360) % 360;
        if (turn != 0) said.Add("turned " + turn.ToString("0") + "°");
        if (go.GetComponent<Animator>()?.lastTrigger is string trigger) said.Add(trigger);
        foreach (AudioSource source in go.GetComponents<AudioSource>().Where(s => s.isPlaying))
            said.Add("playing " + Short(source.clip.name) + " at " + source.time.ToString("0.0") + " of " + source.clip.length.ToString("0.0") + " s");
        // Each effect gets its own brackets, as in " [play] [height 1.5]". An object with no
        // effects gives an empty string.
        return string.Concat(said.Select(s => " [" + s + "]"));
    }

    /// <summary>
    /// "ui/play" gives "play". With no slash, LastIndexOf returns -1, so the whole name is kept.
    /// </summary>
    static string Short(string name) => name.Substring(name.LastIndexOf('/') + 1);
}
