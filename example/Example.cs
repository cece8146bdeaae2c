// The start: a console program that does the game engine's part. It builds each scene that the game's
// scripts name from the table below, runs frames and turns typed commands into what a player does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game's scripts against the stub Engine from text. Start sets Engine.build, so every
/// later load rebuilds objects from the scenes table. That includes loads a script asks for through
/// Application.LoadLevel. Each typed command then becomes a tap, click, wait or edit, followed by a
/// frame and a flush of the report.
/// </summary>
public static class Example
{
    // One line an object: its name (several names make several alike), then #tag, ^parent, @x,y,z, - (starts
    // hidden), * (kept out of the scene until spawned), member=value (objects by name) and its components.
    // A script's public fields left empty get the object of the field's name, else a new child of that name.
    static readonly Dictionary<string, string[]> scenes = new Dictionary<string, string[]>
    {
        ["Splash"] = new[] { "Splash splash" },
        ["MainMenu"] = new[] { "MainMenu AudioSource MainMenus", "musicoffbtn,soundoffbtn,QuitDialog,SettingPanel ^MainMenu -" },
        ["LevelSelection"] = new[] { "LevelSelection AudioSource ModeSelection" },
        ["FirstPerson"] = new[]
        {
            "UIcanvas #UICanvas AudioSource UIMange Objectives Rifile=sniperguns,sniperguns2 RifileUI=RifleUI0,RifleUI1",
            "Massage,CompleteDialog,QuitDialog,FailedDialog,PauseDialog,LoadingDialog,scope,scopeoutbtn,scopeoutbtn2,pistolUI,RifleUI0,RifleUI1,BloodOverlay ^UIcanvas -",
            "scroller ^UIcanvas - Scrollbar",
            "bombdifus ^UIcanvas - Image",
            "MisionstatmentDialog,ScopeCamera,scopeinbtn,scopeinbtn2,scopenas ^UIcanvas",
            "misionstatement ^UIcanvas Text",
            "ScopePlus ^UIcanvas Image",
            "HealthBar ^UIcanvas Image",
            "MainCamera #MainCamera Camera AudioListener raycasthitt",
            "sniperguns - Animation AudioSource snipergun", "dust ^sniperguns ParticleSystem",
            "sniperguns2 - Animation AudioSource snipergun2", "dust ^sniperguns2 ParticleSystem",
            "pistol -",
            "Player #Player Collider AudioSource playercollecsion blood=BloodOverlay",
            "PlayerPosition",
            "Enemy1 #Enemy @0,0,10 Animation EnemyRagdoll", "Head ^Enemy1 #Enemy Collider",
            "Enemy2 #Enemy @10,0,0 Animation EnemyRagdoll", "Spine ^Enemy2 #Enemy Collider",
            "Ragdoll * testscre rigiparts=Head,Spine", "Head,Spine ^Ragdoll Rigidbody",
            "zombie Animation",
            "Hostage #hostages @-10,0,0 Animation hostageRagdoll", "Arm ^Hostage #hostages Collider Rigidbody isKinematic=true",
            "Door #DoorOpen @0,0,-10 Animation Collider",
            "Bombs #Bombs @-10,0,-10 Collider",
            "HealthPack @10,0,-10 Collider HealthBar",
            "Bullet1,Bullet2 #Bullet @7,0,7 Collider",
        },
    };

    // What `add` puts beside a script's object, as the scenes that hold it would.
    static readonly Dictionary<string, string> added = new Dictionary<string, string>
    {
        ["Uimanager"] = "pistol,pistolshotBTN,pistolReloadBTN,shotgunbtn,DeadBlood,Pauaudialog,LoadingDialog,CompleteDialog ^Uimanager -",
        ["CameraActive"] = "playerCamera ^CameraActive -",
    };

    /// <summary>
    /// Every component name in a table, and the type part of a set or show path, is looked up by
    /// short name among the types of the assembly that holds splash.
    /// </summary>
    static readonly Assembly game = typeof(splash).Assembly;

    public static void Main()
    {
        Start();
        // Stops at the end of input or as soon as a script has quit, so nothing typed after a quit
        // is read.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>A new run of the game: it opens on Splash.</summary>
    public static void Start()
    {
        Engine.Reset();
        // Both the scene command and a script's Application.LoadLevel after a frame end up here. A
        // name with no table loads an empty scene.
        Engine.build = name => Build(scenes.TryGetValue(name, out var table) ? table : new string[0]);
        // Run follows the load with one frame, so the Splash scripts get Start and one Update
        // before the first command is read.
        Run("scene Splash");
    }

    /// <summary>One typed command; all but wait and show are followed by one frame.</summary>
    public static void Run(string line)
    {
        // Splits into at most three parts, so the third keeps the rest of the line. For example,
        // 'set misionstatement.text Go now' gives a = 'misionstatement.text' and b = 'Go now'.
        var w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string a = w.Length > 1 ? w[1] : "", b = w.Length > 2 ? w[2] : "";
        try
        {
            switch (w[0])
            {
                case "wait":
                    // Seconds become whole frames of Engine.step. 'wait 1' runs 50 frames, while
                    // 'wait 0.01' gives 0.5, which Math.Round takes to 0, so no frame runs. A
                    // missing number makes float.Parse throw, and the catch below prints it.
                    for (int i = (int)Math.Round(float.Parse(a, CultureInfo.InvariantCulture) / Engine.step); i > 0 && !Engine.quit; i--) Engine.Frame();
                    break;
                case "tap": Tap(a); break;
                // Input.GetMouseButtonDown reads the flag during the next frame, and that frame
                // clears it at its end, so a click counts for exactly one frame.
                case "click": Engine.click = true; break;
                case "scene": Engine.Load(a); break;
                case "pref": PlayerPrefs.SetInt(a, int.Parse(b)); break;
                // Builds an object named a that carries the script a, a sound source and a 0.1
                // collider, plus any extra line from added under that key. 'add Uimanager' also
                // gives it hidden children such as pistol and LoadingDialog, which its empty
                // fields then find. The result joins the current scene and its scripts wake at
                // once.
                case "add": Build(new[] { $"{a} {a} AudioSource Collider radius=0.1" }.Concat(added.Where(p => p.Key == a).Select(p => p.Value)).ToArray()); break;
                case "set": Member(a, b); break;
                // A dotted path reads a member, and a bare name prints the object's state. Neither
                // runs a frame.
                case "show": Console.WriteLine(a.Contains('.') ? a + " = " + Member(a, null) : State(Named(a))); break;
                // Turns the first active object tagged MainCamera to face the named object. With
                // no such camera, the null reference is caught and printed.
                case "aim": GameObject.FindWithTag("MainCamera").transform.LookAt(Named(a).transform.position); break;
                case "put": Named(a).transform.position = Named(b).transform.position; break;
                default: Console.WriteLine("unknown command " + w[0]); break;
            }
        }
        catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        // The catch above unwraps the reflection wrapper, so a script's own message is printed. A
        // frame is skipped after wait, which ran its own frames, and after show, so reading
        // changes nothing. It is also skipped once the game has quit.
        if (w[0] != "wait" && w[0] != "show" && !Engine.quit) Engine.Frame();
        // Report printed each line the first time; here lines that were said again during this
        // command get one more line with their count.
        Engine.Flush();
    }

    /// <summary>A button press: the method of the first active script that has it.</summary>
    static void Tap(string method)
    {
        // Scans active objects in scene order, and their scripts in component order. The list is
        // copied first because the tapped method may add or remove objects. GetMethod with no
        // parameter types finds only public parameterless methods. The call is direct rather than
        // through Send, so a script's exception reaches Run's catch.
        foreach (var s in Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).OfType<MonoBehaviour>().ToList())
        {
            var m = s.GetType().GetMethod(method, Type.EmptyTypes);
            if (m != null) { m.Invoke(s, null); return; }
        }
        Console.WriteLine("nothing here has " + method);
    }

    /// <summary>The scene's object of that name, the active one first.</summary>
    static GameObject Named(string name) =>
        Engine.scene.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
        ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// Builds one line of what a player could see: shown or hidden, then a detail for each known
    /// component type. The Transform always comes first, so the position is always listed. Other
    /// types give null and are dropped, and a sound source appears only when it is muted.
    /// </summary>
    static string State(GameObject o)
    {
        var s = new List<string> { o.activeInHierarchy ? "shown" : "hidden" };
        foreach (var c in o.GetComponents<Component>())
            s.Add(c switch
            {
                Transform t => "position " + t.position,
                Text t => $"text \"{t.text}\"",
                Image i => $"fill {i.fillAmount}, colour {i.color}, size {i.rectTransform.sizeDelta}",
                Camera k => "field of view " + k.fieldOfView,
                Scrollbar b => "value " + b.value,
                Rigidbody r => "velocity " + r.velocity,
                AudioSource m when m.mute => "muted",
                _ => null,
            });
        return o.name + ": " + string.Join(", ", s.Where(x => x != null));
    }

    /// <summary>Sets (or with no value reads) a public static of a script, else a member of a component of the
    /// named object.</summary>
    static object Member(string path, string value)
    {
        var p = path.Split('.');
        // A game type named by the first part wins when it has a public static field named by the
        // second part, and it is then used with a null owner. Otherwise the first part names a
        // scene object, and its first component with a public field or property of that name is
        // used. A path without a dot makes p[1] throw.
        var type = game.GetTypes().FirstOrDefault(t => t.Name == p[0] && t.GetField(p[1], BindingFlags.Public | BindingFlags.Static) != null);
        var owners = type != null ? new object[] { null } : Named(p[0]).GetComponents<Component>();
        foreach (var owner in owners)
        {
            var f = (type ?? owner.GetType()).GetField(p[1]);
            var q = (type ?? owner.GetType()).GetProperty(p[1]);
            if (f == null && q == null) continue;
            if (value != null)
            {
                var v = Value(f?.FieldType ?? q.PropertyType, value, Engine.scene);
                if (f != null) f.SetValue(owner, v); else q.SetValue(owner, v);
            }
            // After a set, the value is read back, so the return shows what was actually stored.
            return f != null ? f.GetValue(owner) : q.GetValue(owner);
        }
        throw new ArgumentException("no member " + path);
    }

    /// <summary>
    /// Object names resolve in the given pool, and the last match wins. An unknown name gives null,
    /// also inside an array, so 'Head,Nope' gives [Head, null]. Everything else goes through
    /// Convert.ChangeType in the invariant culture, so '0.1' becomes 0.1f for a float field.
    /// </summary>
    static object Value(Type type, string value, List<GameObject> pool)
    {
        GameObject Find(string n) => pool.LastOrDefault(o => o.name == n);
        if (type == typeof(GameObject)) return Find(value);
        if (type == typeof(GameObject[])) return value.Split(',').Select(Find).ToArray();
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>Builds a table's objects, fills the fields of their scripts and puts them into the scene.</summary>
    static void Build(string[] table)
    {
        // Makes three passes over one table: create the objects, apply member=value, then fill the
        // scripts' remaining empty fields. The objects join the scene only after that, so no
        // script wakes before its fields are set.
        var made = new List<GameObject>();
        var prefabs = new List<GameObject>();
        var values = new List<(GameObject, string)>();
        foreach (var w in table.Select(spec => spec.Split(' ')))
            foreach (var name in w[0].Split(','))
            {
                var o = new GameObject(name);
                made.Add(o);
                foreach (var x in w.Skip(1))
                {
                    // Tokens apply left to right. '^' takes the last earlier object of that name,
                    // preferring this table over the scene, and throws if there is none. SetParent
                    // keeps the stored local place, so an '@' after '^' is a world position, while
                    // one before it becomes an offset from the parent. A component name with no
                    // matching type makes First throw.
                    if (x[0] == '#') o.tag = x.Substring(1);
                    else if (x[0] == '^') o.transform.SetParent(Engine.scene.Concat(made).Last(p => p.name == x.Substring(1)).transform);
                    else if (x[0] == '@') o.transform.position = Position(x.Substring(1));
                    else if (x == "-") o.SetActive(false);
                    else if (x == "*") prefabs.Add(o);
                    else if (x.Contains('=')) values.Add((o, x));
                    else o.AddComponent(game.GetTypes().First(t => t.Name == x));
                }
            }
        // Runs after every object of the table exists, so a value may name a later line. On
        // Ragdoll, 'rigiparts=Head,Spine' resolves in made to the last Head and Spine, which are
        // the Ragdoll's own children, not Enemy1's. The value is set on each component that has a
        // field of that name; properties are not looked at.
        foreach (var (o, x) in values)
        {
            var p = x.Split('=');
            foreach (var c in o.GetComponents<Component>())
                c.GetType().GetField(p[0])?.SetValue(c, Value(c.GetType().GetField(p[0]).FieldType, p[1], made));
        }
        // The list is copied because Filled appends new children to made, and those new children
        // are not filled in this pass. Only public fields that are still null get filled, so
        // value-type fields and those set by member=value are kept.
        foreach (var o in made.ToList())
            foreach (var s in o.GetComponents<Component>().OfType<MonoBehaviour>())
                foreach (var f in s.GetType().GetFields().Where(f => f.GetValue(s) == null))
                    f.SetValue(s, Filled(f, o, made));
        // Roots marked '*' stay out of the scene with their children, and are reachable only
        // through fields that point at them. Children of the added roots come in through
        // Engine.Add.
        Engine.Add(made.Where(o => o.transform.parent == null && !prefabs.Contains(o)));
    }

    static object Filled(FieldInfo f, GameObject owner, List<GameObject> made)
    {
        var type = f.FieldType;
        // Each empty clip field gets a clip named after the field, so a played sound is reported
        // under that field's name. Fields of other non-object types stay null.
        if (type == typeof(AudioClip)) return new AudioClip { name = f.Name };
        if (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))) return null;
        // Objects of this table come before the scene's. Among them, objects under the same root
        // as the owner come first, and OrderBy keeps the original order otherwise.
        var o = made.Concat(Engine.scene).OrderBy(o => o.transform.root != owner.transform.root).FirstOrDefault(o => o.name == f.Name);
        // When no object has the field's name, a new active child of the owner is made and added
        // to made, so later fields of the same name reuse it.
        if (o == null)
        {
            o = new GameObject(f.Name);
            o.transform.SetParent(owner.transform);
            made.Add(o);
        }
        // A component field takes the object's existing component of that type, or a new one added
        // to it.
        return type == typeof(GameObject) ? o : o.GetComponent(type) ?? o.AddComponent(type);
    }

    static Vector3 Position(string xyz)
    {
        // Needs three comma-separated numbers in the invariant culture, such as '-10,0,-10'; fewer
        // make the index throw.
        var v = xyz.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }
}
