// Plays Unity's part for the start scene (DESIGN.md "Start"): builds the scene's objects, runs frames,
// then taps each handler named on the command line and prints what changed for the player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
    static readonly TextWriter Out = Console.Out;
    static readonly StringWriter Logs = new StringWriter();

    static int Main(string[] args)
    {
        Console.SetOut(Logs); // the engine prints log lines; they are shown under the step that made them
        Step("start", () => {
            new GameObject("LoadControl").AddComponent<LoadControl>();
            new GameObject("CollectInfoManager").AddComponent<CollectInfoManager>();
            new GameObject("Role").AddComponent<RoleControl>();
            // The menu prefab's logo clips (art that is missing here).
            InitPanelLogic.m_pIns.startAnim.AddClip("LogoInitAnim", 1.5f);
            InitPanelLogic.m_pIns.startAnim.AddClip("LogoInitAnim_ROLL", 3f).wrapMode = WrapMode.Loop;
        });
        foreach (string arg in args)
            try { Step(arg, () => Tap(arg)); }
            catch (ArgumentException e) { Out.WriteLine("== " + arg + "\n  " + e.Message); return 1; }
        return 0;
    }

    // Calls Class.Method[:arg1,arg2] on the live instance, as a tapped button would.
    static void Tap(string arg)
    {
        string[] call = arg.Split(new[] { ':' }, 2);
        int dot = call[0].LastIndexOf('.');
        string typeName = call[0].Substring(0, dot), methodName = call[0].Substring(dot + 1);
        string[] values = call.Length > 1 ? call[1].Split(',') : new string[0];
        Type type = new[] { typeof(LoadControl).Assembly, typeof(GameServer).Assembly }
            .Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null) ?? throw new ArgumentException("no class " + typeName);
        MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == values.Length)
            ?? throw new ArgumentException("no public method " + arg);
        object target = method.IsStatic ? null : Instance(type);
        object[] parameters = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, values[i])
            : Convert.ChangeType(values[i], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(target, parameters);
    }

    static object Instance(Type type)
    {
        if (typeof(Component).IsAssignableFrom(type))
        {
            Component live = Engine.AllObjects.OrderBy(o => !o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
            if (live != null) return live;
        }
        foreach (string name in new[] { "m_pIns", "Instance", "instance", "m_pInstance", "sharedInstance" })
        {
            MemberInfo m = type.GetMember(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).FirstOrDefault();
            object value = m is PropertyInfo p ? p.GetValue(null) : m is FieldInfo f ? f.GetValue(null) : null;
            if (value != null) return value;
        }
        return typeof(Singleton<>).MakeGenericType(type).GetProperty("Instance").GetValue(null);
    }

    sealed class State
    {
        public PANEL_NAME Panel;
        public Dictionary<GameObject, string> Objects = new Dictionary<GameObject, string>();
        public Dictionary<Component, string> Texts = new Dictionary<Component, string>();
        public int Sounds, Umeng, TalkingData, Billing, Carrier, Server;
        public string Tips;
    }

    static State Snapshot()
    {
        var s = new State { Panel = UILogic.m_pIns.CurPanelName, Sounds = AudioSource.History.Count, Umeng = Umeng.Analytics.Calls.Count,
            TalkingData = TalkingDataGA.Calls.Count, Billing = PGIAPManager.sharedInstance.Requests.Count,
            Carrier = ((PayThreeNet)PGIAPManager.sharedInstance.payInfo).Requests.Count, Server = GameServer.Instance.Requests.Count,
            Tips = PopPackageLogic.m_pIns.RequestFailText + "|" + PopPackageLogic.m_pIns.FailTipText };
        foreach (GameObject o in Engine.AllObjects)
        {
            s.Objects[o] = o.activeInHierarchy ? "shown" : "hidden";
            foreach (var c in new Component[] { o.GetComponent<UILabel>(), o.GetComponent<UISprite>() }.Where(c => c != null))
                s.Texts[c] = c is UILabel l ? l.text : ((UISprite)c).spriteName;
        }
        return s;
    }

    static string PathOf(GameObject o)
    {
        return o.transform.parent == null ? o.name : PathOf(o.transform.parent.gameObject) + "/" + o.name;
    }

    static void Step(string title, Action act)
    {
        State a = Snapshot();
        act();
        Engine.Run(2f);
        State b = Snapshot();
        Out.WriteLine("== " + title);
        if (a.Panel != b.Panel) Out.WriteLine("  panel: " + a.Panel + " -> " + b.Panel);
        Out.WriteLine("  current panel: " + b.Panel);
        // Objects shown or hidden (or new and shown), listed through the topmost one that changed.
        Func<State, GameObject, string> st = (s, o) => o != null && s.Objects.TryGetValue(o, out string v) ? v : "new";
        Func<GameObject, bool> moved = o => st(a, o) != st(b, o) && !(st(a, o) == "new" && st(b, o) == "hidden");
        var changed = b.Objects.Where(kv => moved(kv.Key) && (kv.Key.transform.parent == null || !moved(kv.Key.transform.parent.gameObject)));
        foreach (var g in changed.GroupBy(kv => kv.Value))
            Out.WriteLine("  " + g.Key + ": " + string.Join(", ", g.Select(kv => PathOf(kv.Key))));
        foreach (var kv in b.Texts.Where(kv => !string.IsNullOrEmpty(kv.Value) && (!a.Texts.TryGetValue(kv.Key, out string was) || was != kv.Value)))
            Out.WriteLine("  " + (kv.Key is UILabel ? "label " : "sprite ") + PathOf(kv.Key.gameObject) + " = " + kv.Value);
        Print("sound", AudioSource.History.Skip(a.Sounds));
        Print("log", Logs.ToString().Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0)
            .GroupBy(l => l).Select(g => g.Count() > 1 ? g.Key + " (x" + g.Count() + ")" : g.Key));
        Logs.GetStringBuilder().Clear();
        Print("umeng", Umeng.Analytics.Calls.Skip(a.Umeng));
        Print("talkingdata", TalkingDataGA.Calls.Skip(a.TalkingData));
        Print("billing", PGIAPManager.sharedInstance.Requests.Skip(a.Billing).Select(p => p.Description()));
        Print("carrier SDK", ((PayThreeNet)PGIAPManager.sharedInstance.payInfo).Requests.Skip(a.Carrier));
        Print("server", GameServer.Instance.Requests.Skip(a.Server));
        if (a.Tips != b.Tips) Out.WriteLine("  tip text: " + b.Tips.Trim('|'));
    }

    static void Print(string what, IEnumerable<string> lines)
    {
        foreach (string line in lines) Out.WriteLine("  " + what + ": " + line);
    }
}
