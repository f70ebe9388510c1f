// The player's side of the host: each command is what a touch, a button or a collision would do in Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Receives every report and message that Run and the commands write.
    /// </summary>
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>Registers the scenes, loads MainMenu and runs its first frame.</summary>
    public static void Start()
    {
        // Register has to run first, or MainMenu is not yet a known scene; Step then runs the
        // first frame of the loaded scene.
        Scenes.Register();
        Engine.LoadNow("MainMenu");
        Engine.Step();
    }

    /// <summary>The object of that name: active ones first, then those switched off under an active parent.</summary>
    public static GameObject Find(string name)
    {
        // Ranks matches 0 for active in the hierarchy, 1 for switched off itself at the root or
        // under an active parent, and 2 for inside a switched-off parent. OrderBy keeps
        // Engine.Objects order within a rank, so names repeated across levels resolve to the first
        // in that order. Returns null when no object has the name.
        return Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0
            : o.transform.parent == null || o.transform.parent.gameObject.activeInHierarchy ? 1 : 2).FirstOrDefault();
    }

    /// <summary>Runs one command: click, call, enter, exit, axis, wait, show or prefs. Names with spaces go in quotes.</summary>
    public void Run(string line)
    {
        // Quoted text becomes one word without its quotes, and anything else splits at whitespace:
        // click "Tower Crane" gives click and Tower Crane. A blank line does nothing.
        var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (words.Length == 0) return;
        string command = words[0];
        if (command == "wait" && words.Length == 2)
        {
            // Numbers are read with the invariant culture, so 0.5 is written with a point; a
            // malformed number makes float.Parse throw FormatException.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            output.WriteLine("waited " + words[1] + " s");
        }
        else if (command == "prefs")
            output.WriteLine("Level " + Preferences.Instance.Level + ", LevelUnlock " + Preferences.Instance.LevelUnlock);
        else if (command == "axis" && words.Length == 3)
        {
            ControlFreak2.CF2Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
            output.WriteLine("axis " + words[1] + " = " + words[2]);
        }
        else if (command == "show" && words.Length == 2) Show(words[1]);
        else if (command == "click" && words.Length == 2) Click(words[1]);
        else if (command == "call" && (words.Length == 3 || words.Length == 4)) Call(words[1], words[2], words.Skip(3).FirstOrDefault());
        else if ((command == "enter" || command == "exit") && words.Length == 3) Trigger(command == "enter", words[1], words[2]);
        else
        {
            // Unknown commands and wrong word counts land here and return before any frame runs.
            output.WriteLine("commands: click <button>, call <object> <method> [arg], enter|exit <object> <other>, axis <name> <value>, wait <seconds>, show <object>, prefs");
            return;
        }
        // A touch or a contact happens within a frame, which then runs to its end.
        if (command == "click" || command == "call" || command == "enter" || command == "exit") Engine.Step();
    }

    GameObject Named(string name)
    {
        var found = Find(name);
        if (found == null) output.WriteLine("no object named " + name);
        return found;
    }

    /// <summary>Presses a button: as in Unity, its onClick runs only while it is active in the hierarchy and enabled.</summary>
    void Click(string name)
    {
        var target = Named(name);
        if (target == null) return;
        // Checks run in order: a Button component, then activity in the hierarchy, then the
        // enabled flag. Only the first failing check is reported.
        var button = target.GetComponent<Button>();
        if (button == null) output.WriteLine(name + " is not a button");
        else if (!target.activeInHierarchy) output.WriteLine(name + " is hidden");
        else if (!button.enabled) output.WriteLine(name + " is disabled");
        else
        {
            output.WriteLine("click " + name);
            Engine.Guard(button.onClick.Invoke);
        }
    }

    /// <summary>A public method of one of the object's scripts, or of the GameObject itself.</summary>
    void Call(string name, string method, string arg)
    {
        var target = Named(name);
        if (target == null) return;
        // The object's scripts come first and the GameObject itself last, so a script method
        // shadows a GameObject method of the same name. The first owner with a fitting method
        // takes the call.
        var owners = target.GetComponents<MonoBehaviour>().Cast<object>().Append(target);
        foreach (var owner in owners)
        {
            var m = owner.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => Fits(x, method, arg));
            if (m == null) continue;
            // Script methods need the object active in the hierarchy, while GameObject methods
            // such as SetActive are still allowed on an inactive object, so it can be switched
            // back on.
            if (owner != (object)target && !target.activeInHierarchy)
            {
                output.WriteLine(name + " is not active");
                return;
            }
            // With no argument, a parameterless method gets no values and an event-data method
            // gets a new instance of its parameter type. Otherwise the one text is converted to
            // the parameter type, so "true" becomes a bool and "3" an int.
            var args = m.GetParameters().Select(p => arg == null ? Activator.CreateInstance(p.ParameterType)
                : Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            output.WriteLine("call " + name + " " + owner.GetType().Name + "." + method + "(" + arg + ")");
            Engine.Guard(() => m.Invoke(owner, args));
            return;
        }
        output.WriteLine(name + " has no public method " + method);
    }

    static bool Fits(MethodInfo m, string name, string arg)
    {
        var ps = m.GetParameters();
        // Only the name and at most one parameter are checked; among overloads that fit, the first
        // that GetMethods returns is used.
        if (m.Name != name || ps.Length > 1) return false;
        if (arg != null) return ps.Length == 1;
        // With no argument, a method that takes event data gets fresh data, as the event system passes it.
        return ps.Length == 0 || ps[0].ParameterType.IsClass && ps[0].ParameterType != typeof(string);
    }

    /// <summary>other enters or leaves name's trigger: each side's scripts hear of the other's collider.</summary>
    void Trigger(bool enter, string name, string otherName)
    {
        GameObject a = Named(name), b = Named(otherName);
        if (a == null || b == null) return;
        // Only the first enabled collider of each object is used, and an inactive object counts as
        // having none.
        Collider ca = LiveCollider(a), cb = LiveCollider(b);
        if (ca == null || cb == null)
        {
            output.WriteLine("no contact: both need to be active with an enabled collider");
            return;
        }
        output.WriteLine(otherName + (enter ? " enters " : " leaves ") + name);
        string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
        // Each side's scripts get the other side's collider. enter Spot1 Hook sends OnTriggerEnter
        // with Hook's collider to Spot1's scripts, and with Spot1's collider to Hook's scripts.
        foreach (var (side, other) in new[] { (a, cb), (b, ca) })
            foreach (var script in side.GetComponents<MonoBehaviour>())
                Engine.Send(script, message, other);
    }

    static Collider LiveCollider(GameObject o)
    {
        return o.activeInHierarchy ? o.GetComponents<Collider>().FirstOrDefault(c => c.enabled) : null;
    }

    void Show(string name)
    {
        var o = Named(name);
        if (o == null) return;
        var t = o.transform;
        // "inactive parent" means the object is switched on itself but an ancestor is off.
        output.WriteLine(name + ": " + (o.activeInHierarchy ? "active" : o.activeSelf ? "inactive parent" : "inactive")
            + ", position " + t.position + ", angles " + t.eulerAngles + ", scale " + t.localScale + ", tag " + o.tag + ", layer " + o.layer);
        foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
            output.WriteLine("  " + c.GetType().Name + State(c));
    }

    static string State(Component c)
    {
        var parts = new List<string>();
        // Behaviours show their enabled flag first; colliders and mesh renderers are not
        // Behaviours in Unity, so the switch adds theirs. Only the first matching case adds
        // detail.
        if (c is Behaviour b) parts.Add(b.enabled ? "enabled" : "disabled");
        switch (c)
        {
            case Collider col: parts.Add(col.enabled ? "enabled" : "disabled"); break;
            case MeshRenderer r: parts.Add(r.enabled ? "enabled" : "disabled"); if (r.material != null) parts.Add("color " + r.material.color); break;
            case Rigidbody rb: parts.Add("mass " + rb.mass + ", drag " + rb.drag + ", constraints " + rb.constraints); break;
            // Fractions print with two decimals in the invariant culture, so a fill of 0.5 shows
            // as 0.50.
            case Image i: parts.Add("fill " + i.fillAmount.ToString("F2", CultureInfo.InvariantCulture) + ", alpha " + i.color.a.ToString("F2", CultureInfo.InvariantCulture)); break;
            case Text text: parts.Add("\"" + text.text + "\""); break;
            case Slider s: parts.Add("value " + s.value.ToString("F2", CultureInfo.InvariantCulture)); break;
            case AudioSource a: parts.Add((a.isPlaying ? "playing " : "silent ") + (a.clip != null ? a.clip.name : "")); break;
            case RCC_Camera rc: parts.Add("distance " + rc.distance + ", height " + rc.height); break;
            case UnityStandardAssets.Cameras.ProtectCameraFromWallClip p: parts.Add("closest distance " + p.closestDistance); break;
        }
        return " " + string.Join(", ", parts);
    }
}
