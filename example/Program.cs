// Plays Unity's part for the start scene: builds the scene's objects, runs frames,
// then taps each handler named on the command line and prints what changed for the player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Captured when the class is initialised, before Main redirects the console, so it keeps the
    /// real console writer; every report line goes through it.
    /// </summary>
    static readonly TextWriter Out = Console.Out;
    /// <summary>
    /// Everything written to Console after the redirect collects here; Step prints it under the
    /// step that wrote it and then clears it.
    /// </summary>
    static readonly StringWriter Logs = new StringWriter();
    /// <summary>
    /// Step resets this to null before each action and prints it after the step's changes.
    /// </summary>
    static string outcome; // what the tapped method returned, or why nothing was tapped

    // The surroundings' switches that can be tapped beside the game's own classes.
    static readonly Dictionary<string, Action<string[]>> Switches = new Dictionary<string, Action<string[]>>
    {
        { "Application.platform", v => Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), v[0]) },
        { "GameServer.SetReachableForTest", v => GameServer.Instance.SetReachableForTest(bool.Parse(v[0])) },
        { "GameServer.SendMail", v => GameServer.Instance.SendMail(v[0], v[1]) },
    };

    /// <summary>
    /// Returns 0 when every argument runs, and 1 at the first argument that raises an
    /// ArgumentException (for example an unknown class, method or object); later arguments are then
    /// not run. Exceptions thrown inside a tapped game method do not stop the run, because Tap logs
    /// them.
    /// </summary>
    static int Main(string[] args)
    {
        // The redirect comes before the start step, so whatever the scene's start-up writes is
        // captured in Logs and shown under "start" rather than going straight to the console.
        Console.SetOut(Logs); // the engine prints log lines; they are shown under the step that made them
        Step("start", BuildScene);
        foreach (string arg in args)
            try { Step(arg, () => Tap(arg)); }
            catch (ArgumentException e) { Out.WriteLine("== " + arg + "\n  " + e.Message); return 1; }
        return 0;
    }

    /// <summary>
    /// The start scene's objects, as Unity loads them: the loader (its start-up brings in the menu),
    /// the collector, the start floor, the roads' builder, the role, the weapons, the main camera with
    /// its opening clip and the UI camera.
    /// </summary>
    public static void BuildScene()
    {
        new GameObject("LoadControl").AddComponent<LoadControl>();
        new GameObject("CollectInfoManager").AddComponent<CollectInfoManager>();
        new GameObject("StartFloor", typeof(BoxCollider)) { tag = "startFloor" };
        new GameObject("SceneBuilder").AddComponent<SceneBuilder>();
        new GameObject("Role").AddComponent<RoleControl>();
        // The weapon manager gets a list holding only the prefab loaded from Resources as "Dart".
        new GameObject("WeaponManager").AddComponent<WeaponManager>().PrefabLst = new List<GameObject> { (GameObject)Resources.Load("Dart") };
        GameObject cam = new GameObject("MainCamera", typeof(Camera), typeof(Animation), typeof(MainCameraAnimController)) { tag = "MainCamera" };
        // The camera follow component starts switched off.
        cam.AddComponent<CameraMove>().enabled = false;
        // The opening camera clip is art (blank here); its event hands over to the real start.
        cam.GetComponent<Animation>().AddClip("CameraStartAnim", 3f).AddEvent(new AnimationEvent { time = 3f, functionName = "AnimCallBack_GameTrulyStart" });
        new GameObject("UICamera", typeof(Camera), typeof(CameraUIControl));
    }

    // Calls Class.Method[:arg1,arg2] on the live instance, as a tapped button would.
    static void Tap(string arg)
    {
        // The split stops at the first colon, so later colons stay inside the values;
        // "GameServer.SendMail:a:b,c" gives the name "GameServer.SendMail" and the values "a:b"
        // and "c".
        string[] call = arg.Split(new[] { ':' }, 2);
        string[] values = call.Length > 1 ? call[1].Split(',') : new string[0];
        // Switch names are matched exactly and checked before any reflection, so they win over a
        // game class of the same name.
        if (Switches.TryGetValue(call[0], out Action<string[]> flip)) { flip(values); return; }
        int dot = call[0].LastIndexOf('.');
        string[] typeAndObject = (dot < 0 ? "" : call[0].Substring(0, dot)).Split('@'); // Class@object picks the object
        Type type = typeof(LoadControl).Assembly.GetType(typeAndObject[0]) ?? throw new ArgumentException("no game class in " + arg);
        string methodName = call[0].Substring(dot + 1);
        // Takes the first public method of that name whose required parameters are no more than
        // the values given, and whose total parameters are no fewer. "Init:true" matches
        // Init(bool).
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == methodName
            && m.GetParameters().Count(p => !p.IsOptional) <= values.Length && values.Length <= m.GetParameters().Length)
            ?? throw new ArgumentException("no public method " + arg);
        object target = method.IsStatic ? null : Instance(type, typeAndObject.ElementAtOrDefault(1));
        // When no instance is found, no exception is thrown; the step still reports its changes,
        // and the outcome line gives the reason.
        if (!method.IsStatic && target == null) { outcome = type.Name + (typeof(Component).IsAssignableFrom(type) ? " is not on screen" : " has no live instance"); return; }
        // Values fill parameters from the left; any optional parameter left over takes its
        // declared default.
        object[] parameters = method.GetParameters().Select((p, i) => i < values.Length ? Parse(values[i], p.ParameterType) : p.DefaultValue).ToArray();
        try
        {
            object result = method.Invoke(target, parameters);
            // A returned component is shown by its hierarchy path, and a null result as "null".
            if (method.ReturnType != typeof(void)) outcome = "returned " + (result is Component c ? PathOf(c.gameObject) : result ?? "null");
        }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
    }

    // A value typed on the command line; an object or component is named by its live object.
    static object Parse(string value, Type type)
    {
        // Enum values are given by member name.
        if (type.IsEnum) return Enum.Parse(type, value);
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        // When several live objects share a name, the first one in Engine.AllObjects is used.
        GameObject o = Engine.AllObjects.FirstOrDefault(g => g.name == value) ?? throw new ArgumentException("no object " + value);
        return type == typeof(GameObject) ? o : o.GetComponent(type) ?? throw new ArgumentException(value + " has no " + type.Name);
    }

    /// <summary>
    /// Finds the object a non-static method is called on, or returns null when there is none.
    /// </summary>
    static object Instance(Type type, string objectName)
    {
        if (typeof(Component).IsAssignableFrom(type))
        {
            List<Component> live = Engine.AllObjects.Where(o => objectName == null || o.name == objectName).Select(o => o.GetComponent(type)).Where(c => c != null).ToList();
            // Among the matching components, one whose object is active in the hierarchy is
            // preferred; otherwise the first inactive one is used.
            return live.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? live.FirstOrDefault();
        }
        // The static member names are tried in this order, and the first non-null value is
        // returned. Reading a lazy m_pIns property creates the instance.
        foreach (string name in new[] { "m_pIns", "Instance", "instance", "m_pInstance", "sharedInstance" })
        {
            MemberInfo m = type.GetMember(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).FirstOrDefault();
            object value = m is PropertyInfo p ? p.GetValue(null) : m is FieldInfo f ? f.GetValue(null) : null;
            if (value != null) return value;
        }
        // A class made to be one (no public constructor) is reached as Singleton<X>.Instance.
        return type.GetConstructors().Length > 0 ? null : typeof(Singleton<>).MakeGenericType(type).GetProperty("Instance").GetValue(null);
    }

    /// <summary>
    /// Everything Step compares before and after an action.
    /// </summary>
    sealed class State
    {
        public PANEL_NAME Panel;
        public Dictionary<GameObject, string> Objects = new Dictionary<GameObject, string>();
        public Dictionary<Component, string> Texts = new Dictionary<Component, string>();
        /// <summary>
        /// Lengths of the history lists; Step skips this many entries, so only entries added during
        /// the step are printed.
        /// </summary>
        public int Sounds, Clips, Umeng, TalkingData, Billing, Carrier, Server;
        /// <summary>
        /// Both tip texts are joined with '|', so a change to either one is reported.
        /// </summary>
        public string Tips, Camera, HeroTexture;
    }

    static State Snapshot()
    {
        var s = new State { Panel = UILogic.m_pIns.CurPanelName, Sounds = AudioSource.History.Count, Clips = Animation.History.Count, Umeng = Umeng.Analytics.Calls.Count,
            TalkingData = TalkingDataGA.Calls.Count, Billing = PGIAPManager.sharedInstance.Requests.Count,
            Carrier = ((PayThreeNet)PGIAPManager.sharedInstance.payInfo).Requests.Count, Server = GameServer.Instance.Requests.Count,
            Tips = PopPackageLogic.m_pIns.RequestFailText + "|" + PopPackageLogic.m_pIns.FailTipText,
            HeroTexture = RoleRunLogic.m_pIns.ModelLogicObj.RenderTexName,
            Camera = Camera.main == null ? null : Camera.main.transform.position + " heading " + Camera.main.transform.forward };
        foreach (GameObject o in Engine.AllObjects)
        {
            // Uses activeSelf, so an object hidden only through its parent does not count as
            // changed.
            s.Objects[o] = o.activeSelf ? "shown" : "hidden";
            // Each of the three kinds on one object is tracked separately: label text, sprite name
            // and mouth.
            foreach (var c in new Component[] { o.GetComponent<UILabel>(), o.GetComponent<UISprite>(), o.GetComponent<ExpressionLogic>() }.Where(c => c != null))
                s.Texts[c] = c is UILabel l ? l.text : c is UISprite p ? p.spriteName : ((ExpressionLogic)c).CurMouth;
        }
        return s;
    }

    static string PathOf(GameObject o)
    {
        // Builds the path recursively from the root, for example "Root/Panel/Label".
        return o.transform.parent == null ? o.name : PathOf(o.transform.parent.gameObject) + "/" + o.name;
    }

    static void Step(string title, Action act)
    {
        State a = Snapshot();
        outcome = null;
        act();
        // Two seconds of frames run after the action, so effects that start within that time are
        // reported under this step.
        Engine.Run(2f);
        State b = Snapshot();
        Out.WriteLine("== " + title);
        if (a.Panel != b.Panel) Out.WriteLine("  panel: " + a.Panel + " -> " + b.Panel);
        Out.WriteLine("  current panel: " + b.Panel);
        // Objects switched on or off, and new objects on screen, listed through the topmost new one.
        Func<GameObject, bool> isNew = o => o != null && !a.Objects.ContainsKey(o);
        // A new object is listed only when it is active in the hierarchy and its parent is not new
        // as well, so a whole new subtree appears once, by its root. An existing object is listed
        // when its own shown or hidden state flipped.
        var changed = b.Objects.Where(kv => isNew(kv.Key) ? kv.Key.activeInHierarchy && !isNew(kv.Key.transform.parent?.gameObject)
            : a.Objects[kv.Key] != kv.Value);
        foreach (var g in changed.GroupBy(kv => kv.Value))
            Out.WriteLine("  " + g.Key + ": " + string.Join(", ", g.Select(kv => PathOf(kv.Key))));
        // Objects destroyed, listed through the topmost destroyed one (a destroyed object equals null).
        var destroyed = a.Objects.Keys.Where(o => o == null && (o.transform.parent == null) == ((object)o.transform.parent == null)).ToList();
        if (destroyed.Count > 0) Out.WriteLine("  destroyed: " + string.Join(", ", destroyed.Select(PathOf)));
        // New or changed values are printed only when non-empty, so a text that was cleared is not
        // reported.
        foreach (var kv in b.Texts.Where(kv => !string.IsNullOrEmpty(kv.Value) && (!a.Texts.TryGetValue(kv.Key, out string was) || was != kv.Value)))
            Out.WriteLine("  " + (kv.Key is UILabel ? "label " : kv.Key is UISprite ? "sprite " : "mouth ") + PathOf(kv.Key.gameObject) + " = " + kv.Value);
        if (a.HeroTexture != b.HeroTexture) Out.WriteLine("  hero texture: " + b.HeroTexture);
        if (a.Camera != b.Camera) Out.WriteLine("  main camera: " + (b.Camera ?? "none"));
        Print("sound", AudioSource.History.Skip(a.Sounds));
        Print("clip", Counted(Animation.History.Skip(a.Clips)));
        // Log output is split into trimmed, non-blank lines, and repeated lines are merged.
        Print("log", Counted(Logs.ToString().Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0)));
        // Clearing the log buffer here means the next step shows only its own logs.
        Logs.GetStringBuilder().Clear();
        Print("umeng", Umeng.Analytics.Calls.Skip(a.Umeng));
        Print("talkingdata", TalkingDataGA.Calls.Skip(a.TalkingData));
        Print("billing", PGIAPManager.sharedInstance.Requests.Skip(a.Billing).Select(p => p.Description()));
        Print("carrier SDK", ((PayThreeNet)PGIAPManager.sharedInstance.payInfo).Requests.Skip(a.Carrier));
        Print("server", GameServer.Instance.Requests.Skip(a.Server));
        if (a.Tips != b.Tips) Out.WriteLine("  tip text: " + b.Tips.Trim('|'));
        if (outcome != null) Out.WriteLine("  " + outcome);
    }

    static IEnumerable<string> Counted(IEnumerable<string> lines)
    {
        // Groups keep the order in which lines first appear; three "Button" lines become "Button
        // (x3)".
        return lines.GroupBy(l => l).Select(g => g.Count() > 1 ? g.Key + " (x" + g.Count() + ")" : g.Key);
    }

    static void Print(string what, IEnumerable<string> lines)
    {
        foreach (string line in lines) Out.WriteLine("  " + what + ": " + line);
    }
}
