// The host's commands: show, click, tap, key, wait and quit; each one is followed by a frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command runs inside or next to an engine frame. The caller reads the returned report, where
/// an empty string means nothing to print.
/// </summary>
public static class Host
{
    /// <summary>
    /// Unknown commands, and a wait whose argument is not a number, report this text.
    /// </summary>
    public const string Usage = "commands: show, click NAME[#N], tap NAME[#N], key NAME, wait SECONDS, quit";

    /// <summary>Starts the game afresh on Title, saving in saveDir (null: the default folder).</summary>
    public static void Start(string saveDir)
    {
        // Reset comes first. The save folder is then set before the scenes are registered and
        // Title is loaded, so it is already in place when Title's objects are built.
        Engine.Reset();
        if (saveDir != null) Application.persistentDataPath = saveDir;
        Scenes.Register();
        Engine.LoadScene("Title");
        Engine.Frame();
    }

    /// <summary>Runs one command line and returns what it reports.</summary>
    public static string Run(string line)
    {
        // Splits at the first space into at most two parts, so "click Canvas/Start#2" gives
        // "click" and "Canvas/Start#2". A blank line gives no parts and an empty report.
        var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        // The rest of the line is trimmed again because it can still begin with extra spaces.
        var arg = parts.Length > 1 ? parts[1].Trim() : "";
        var report = "";
        switch (parts[0])
        {
            // show reports the state before the frame runs, then runs one frame.
            case "show": report = Show(); Engine.Frame(); break;
            // The report is written by the lambda during the frame, so it holds whatever Click or
            // Tap returned inside that frame.
            case "click": Engine.Frame(() => report = Click(arg)); break;
            case "tap": Engine.Frame(() => report = Tap(arg)); break;
            case "key":
                // Enum.TryParse without ignoreCase is case-sensitive: "key Escape" holds the key
                // for one frame, while "key escape" reports "no key named escape".
                if (Enum.TryParse(arg, out KeyCode key)) Engine.Frame(() => Engine.HoldKey(key));
                else report = "no key named " + arg;
                break;
            // Parsing with the invariant culture makes "wait 1.5" read the dot as a decimal point
            // whatever the machine's locale.
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds): Wait(seconds); break;
            default: report = Usage; break;
        }
        return report;
    }

    static void Wait(float seconds)
    {
        // The bound is round(seconds / deltaTime), re-read on each pass. For example, 1 second at
        // a deltaTime of 0.02 runs 50 frames, and the frame after the loop makes 51. Zero or
        // negative seconds run only that last frame.
        for (var i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// Joins the names of all ancestors with "/", root first, as in "Canvas/TopBar/Money".
    /// </summary>
    public static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    /// <summary>
    /// activeInHierarchy drops children of inactive parents as well as inactive objects.
    /// </summary>
    static IEnumerable<GameObject> Active => Engine.Objects.Where(g => g.activeInHierarchy);

    // NAME matches an object's name or the end of its path; #N picks the N-th match.
    static GameObject Pick(IEnumerable<GameObject> candidates, string spec, out string error)
    {
        var name = spec;
        var n = 1;
        // A "#" at index 0 is not treated as a separator, so "#2" is looked up as a name.
        var hash = spec.LastIndexOf('#');
        if (hash > 0 && int.TryParse(spec.Substring(hash + 1), out n)) name = spec.Substring(0, hash);
        // Matching on a "/" + name suffix lets "TopBar/Money" pick "Canvas/TopBar/Money" without
        // the full path. The order of the matches follows the candidates' order.
        var matches = candidates.Where(g => g.name == name || Path(g).EndsWith("/" + name)).ToList();
        error = n >= 1 && n <= matches.Count ? null : $"no {(n > 1 ? n + "th " : "")}active {spec}";
        return error == null ? matches[n - 1] : null;
    }

    static string Click(string spec)
    {
        // Only active buttons and toggles can be clicked. The Toggle branch is checked first, so
        // an object that has both is flipped rather than clicked.
        var go = Pick(Active.Where(g => g.GetComponent<Button>() != null || g.GetComponent<Toggle>() != null), spec, out var error);
        if (go == null) return error;
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            if (!toggle.interactable) return spec + " is not interactable";
            // Setting isOn to a new value makes the Toggle fire its onValueChanged listeners.
            toggle.isOn = !toggle.isOn;
            return "";
        }
        var button = go.GetComponent<Button>();
        // This object must have a Button, because Pick kept only objects with a Button or a Toggle
        // and toggles have already returned.
        if (!button.interactable) return spec + " is not interactable";
        // The listeners are invoked directly, without any pointer events.
        button.onClick.Invoke();
        return "";
    }

    /// <summary>
    /// The pattern match skips objects with no BoxCollider2D as well as those whose collider is
    /// disabled.
    /// </summary>
    static IEnumerable<GameObject> Tappable => Active.Where(g => g.GetComponent<BoxCollider2D>() is BoxCollider2D c && c.enabled);

    static string Tap(string spec)
    {
        var go = Pick(Tappable, spec, out var error);
        if (go == null) return error;
        Engine.Tap(go);
        return "";
    }

    public static string Show()
    {
        var text = new StringBuilder("-- " + Application.loadedLevelName + " --\n");
        foreach (var go in Active)
        {
            // Empty Text labels are skipped, but every TextMesh is printed even when its text is
            // empty.
            foreach (var label in go.GetComponents<Text>()) if (label.text != "") text.Append(Path(go) + ": " + label.text + "\n");
            foreach (var mesh in go.GetComponents<TextMesh>()) text.Append(Path(go) + ": " + mesh.text + "\n");
            // An image is listed only when it is not fully transparent and it either has a sprite
            // or is tinted. Colours are compared through their printed text, so a tint that prints
            // as white counts as untinted.
            foreach (var image in go.GetComponents<Image>())
                if (image.color.a > 0 && (image.sprite != null || image.color.ToString() != Color.white.ToString()))
                    text.Append($"[image] {Path(go)}:{(image.sprite == null ? "" : " " + image.sprite.name)}{(image.color.ToString() == Color.white.ToString() ? "" : " " + image.color)}\n");
            foreach (var button in go.GetComponents<Button>()) text.Append("[button] " + Path(go) + (button.interactable ? "" : " (not interactable)") + "\n");
            foreach (var toggle in go.GetComponents<Toggle>()) text.Append("[toggle] " + Path(go) + (toggle.isOn ? ": on" : ": off") + "\n");
        }
        // Tappables are numbered per name in the same order Pick uses, so a printed "[tap]
        // Prefab#2" is the object that "tap Prefab#2" picks.
        var counts = new Dictionary<string, int>();
        foreach (var go in Tappable)
        {
            counts[go.name] = counts.TryGetValue(go.name, out var c) ? c + 1 : 1;
            var animator = go.GetComponent<Animator>();
            var look = animator?.runtimeAnimatorController;
            // For an override controller the base controller's name is shown. This is the name the
            // prefab factories give each look.
            var kind = (look as AnimatorOverrideController)?.runtimeAnimatorController ?? look;
            text.Append($"[tap] {go.name}#{counts[go.name]} {go.transform.position}{(kind == null ? "" : " " + kind.name)}{(animator?.state == null ? "" : " " + animator.state)}\n");
        }
        // The banner line is appended last, with no trailing newline.
        return text.Append("[banner] " + BannerView.State).ToString();
    }
}
