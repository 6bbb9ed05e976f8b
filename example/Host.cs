// The host's start and commands: it sets the engine's folders and screen, loads selectLevel, and
// turns typed commands into frames, clicks and key presses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads and drives the scene as text. `Show` numbers the buttons it lists, `Find` resolves "click"
/// arguments against that numbering or a path, and each command that acts runs the engine forward
/// afterwards.
/// </summary>
public static class Host
{
    /// <summary>
    /// Buttons from the last `show`, in listing order, so "click N" picks entry N-1. The list is
    /// only refilled by `show`, so its entries can go stale after a scene change; `Find` rechecks
    /// them for null and visibility.
    /// </summary>
    static List<Button> s_shown = new List<Button>();
    /// <summary>
    /// Keeps a second call to `Start` from building and registering the prefabs again.
    /// </summary>
    static bool s_prefabsBuilt;

    public static void Start(string persistentPath)
    {
        Directory.CreateDirectory(persistentPath);
        Application.persistentDataPath = persistentPath;
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Package");
        UnityEngine.Resources.folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        // `Visible` uses half of these sizes as its bounds, so only positions within ±360 across
        // and ±640 up are listed.
        Screen.width = 720;
        Screen.height = 1280;
        // Must be set before `LoadScene`, which needs it to build the scene's objects.
        Engine.buildScene = Scenes.Build;
        if (!s_prefabsBuilt)
            Scenes.BuildPrefabs();
        s_prefabsBuilt = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene("selectLevel");
        Engine.Step();
        Engine.Step();
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Command(string line)
    {
        // Splits at the first space only, so a path argument that contains spaces stays whole. An
        // empty line gives the empty word, which falls to the help text.
        string[] words = line.Trim().Split(new char[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "show":
                return Show();
            case "click":
                Button b = Find(arg);
                if (b == null)
                    return "no such button: " + arg + "\n";
                b.onClick.Invoke();
                // One frame runs after the click so that the listeners' changes are in place
                // before the next command.
                Engine.Step();
                return string.Empty;
            case "key":
                if (arg != "escape")
                    return "keys: escape\n";
                Input.Press(KeyCode.Escape);
                Engine.Step();
                return string.Empty;
            case "wait":
                // A missing or non-numeric argument makes `float.Parse` throw rather than return a
                // message.
                Engine.Run(float.Parse(arg));
                return string.Empty;
            default:
                return "commands: show, click N or PATH, key escape, wait SECONDS, quit\n";
        }
    }

    /// <summary>
    /// A number is only ever treated as a 1-based index into the last listing, so an object named
    /// "3" cannot be clicked by name. For example, "click 2" gives `s_shown[1]` if it still exists
    /// and is visible, else null. Anything else goes through `GameObject.Find` and must be an
    /// interactable button.
    /// </summary>
    static Button Find(string arg)
    {
        int n;
        if (int.TryParse(arg, out n))
            return n >= 1 && n <= s_shown.Count && s_shown[n - 1] != null && Visible(s_shown[n - 1].transform) ? s_shown[n - 1] : null;
        GameObject go = GameObject.Find(arg);
        Button b = go == null ? null : go.GetComponent<Button>();
        return b != null && b.interactable ? b : null;
    }

    static string Show()
    {
        List<KeyValuePair<Transform, string>> items = new List<KeyValuePair<Transform, string>>();
        foreach (GameObject root in Engine.AllRoots())
            Describe(root.transform, items);
        // Cleared before renumbering so that indices always match the text returned below.
        s_shown.Clear();
        StringBuilder sb = new StringBuilder("scene: " + Engine.sceneName + "\n");
        // Sorted top to bottom, then left to right. For example, y 300 comes before y 100, and at
        // equal y, x -200 comes before 200. Buttons take their numbers in this order.
        foreach (KeyValuePair<Transform, string> item in items.OrderBy(i => -i.Key.position.y).ThenBy(i => i.Key.position.x))
        {
            Button b = item.Key.GetComponent<Button>();
            if (b != null)
                s_shown.Add(b);
            sb.AppendLine(b != null ? "[" + s_shown.Count + "] " + item.Value : item.Value);
        }
        return sb.ToString();
    }

    /// <summary>
    /// An inactive or off-screen object is skipped with all its children. An interactable button is
    /// listed by its child "Text" label, and its children are not walked. Other text is listed only
    /// when non-blank and with alpha above 0.05, so labels faded to 0 stay hidden. An Image without
    /// a Button is listed by its name.
    /// </summary>
    static void Describe(Transform t, List<KeyValuePair<Transform, string>> items)
    {
        if (!t.gameObject.activeSelf || !Visible(t))
            return;
        Button b = t.GetComponent<Button>();
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        if (b != null && b.interactable)
        {
            // Needs a child named "Text" and an Image on the button itself, as every button built
            // by `Scenes` has.
            Text label = t.Find("Text").GetComponent<Text>();
            items.Add(new KeyValuePair<Transform, string>(t, Plain(label.text) + (image.sprite == null ? string.Empty : " {" + image.sprite.name + "}") + " " + t.position));
            return;
        }
        if (text != null && text.text.Trim().Length > 0 && text.color.a > 0.05f)
            items.Add(new KeyValuePair<Transform, string>(t, t.gameObject.name + ": " + Plain(text.text)));
        else if (image != null && b == null)
            items.Add(new KeyValuePair<Transform, string>(t, "<" + t.gameObject.name + "> " + t.position));
        for (int i = 0; i < t.childCount; i++)
            Describe(t.GetChild(i), items);
    }

    /// <summary>
    /// Checks the world position against a box centred on the origin. With 720 by 1280, a `y` of
    /// -640 is still visible and x 1200 is not.
    /// </summary>
    static bool Visible(Transform t)
    {
        Vector3 p = t.position;
        return t.gameObject.activeInHierarchy && Math.Abs(p.x) <= Screen.width / 2 && Math.Abs(p.y) <= Screen.height / 2;
    }

    static string Plain(string richText)
    {
        // Drops color and size tags, joins lines with " / " and trims spaces and slashes at both
        // ends. For example, "<size=40>一</size>\n二" becomes "一 / 二". A slash that the text itself
        // starts or ends with is trimmed as well.
        return Regex.Replace(Regex.Replace(richText, "</?(color|size)[^>]*>", string.Empty), "\\s*\n\\s*", " / ").Trim(' ', '/');
    }
}
