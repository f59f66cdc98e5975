// Stand-in for the Unity engine's player loop, and the host calls that the start and the tests use
// in place of the engine's window: run frames, quit, click, type, press a key, print the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine;

public static class Host
{
    internal static readonly List<Transform> roots = new List<Transform>();
    internal static float now;
    internal static event Action<float> frame;

    class Routine { public MonoBehaviour owner; public IEnumerator it; public float wake; }
    class Timed { public MonoBehaviour owner; public string method; public Action act; public float at; }
    static readonly List<Routine> routines = new List<Routine>();
    static readonly List<Timed> timed = new List<Timed>();
    static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

    public static void AddScene(string name, Action build) => SceneManager.builders[name] = build;

    public static void Run(float seconds)
    {
        // Each frame sends only Start and Update; unlike Unity's player loop, there is no
        // FixedUpdate or LateUpdate.
        for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
        {
            now += Time.deltaTime;
            Input.down = Input.pressed;
            Input.pressed = null;
            var live = All().Where(c => c.live).ToList();
            foreach (var c in live) if (c.live && !c.started) { c.started = true; Send(c, "Start"); }
            foreach (var c in live) if (c.live) Send(c, "Update");
            foreach (var r in routines.ToList()) if (routines.Contains(r) && now >= r.wake - 1e-4f) Step(r);
            foreach (var t in timed.ToList()) if (now >= t.at - 1e-4f && timed.Remove(t)) Guard(t.act);
            frame?.Invoke(Time.deltaTime);
            Input.down = null;
        }
    }

    public static void Quit()
    {
        foreach (var c in All().Where(c => c.awoken).ToList()) Send(c, "OnApplicationQuit");
    }

    // an active object by its path from a root: "Canvas/Start/NewGame"
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/', 2);
        Transform t = roots.FirstOrDefault(r => r.name == parts[0]);
        if (t != null && parts.Length > 1) t = t.Find(parts[1]);
        return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
    }

    public static void Click(string path)
    {
        GameObject go = Find(path);
        if (go == null) Console.WriteLine("nothing to click at " + path);
        else foreach (var h in go.components.OfType<IPointerClickHandler>().ToList()) Guard(() => h.OnPointerClick(new PointerEventData()));
    }

    public static void Type(string path, string text) => Find(path).GetComponent<InputField>().text = text;

    public static void Press(KeyCode key) => Input.pressed = key;

    // every active object, indented by depth, with its text, its image's sprite and colour, what it plays
    public static string Screen()
    {
        var sb = new StringBuilder();
        void Print(Transform t, int depth)
        {
            GameObject g = t.gameObject;
            if (!g.active) return;
            sb.Append(' ', depth * 2).Append(g.name);
            Text text = g.GetComponent<Text>();
            if (text != null) sb.Append(" \"").Append(text.text).Append('"');
            Image image = g.GetComponent<Image>();
            if (image != null && image.sprite != null) sb.Append(" <").Append(image.sprite.name).Append('>');
            if (image != null && !image.color.Equals(Color.white)) sb.Append(' ').Append(image.color);
            foreach (var s in g.components.OfType<AudioSource>().Where(s => s.isPlaying))
                sb.Append(" ~").Append(s.clip.name).Append(s.mute ? " (muted)" : "");
            sb.AppendLine();
            foreach (var c in t.children) Print(c, depth + 1);
        }
        foreach (var t in roots) Print(t, 0);
        return sb.ToString();
    }

    static IEnumerable<Component> All()
    {
        IEnumerable<Component> Under(Transform t) => t.gameObject.components.Concat(t.children.SelectMany(Under));
        return roots.SelectMany(Under).ToList();
    }

    // Awake and OnEnable when a component becomes active in the hierarchy, OnDisable when it stops being so
    internal static void Sync(GameObject go)
    {
        foreach (var c in go.components.ToList())
        {
            if (go.activeInHierarchy)
            {
                if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
                if (go.activeInHierarchy && !c.live) { c.live = true; Send(c, "OnEnable"); }
            }
            else if (c.live) Disable(c);
        }
        foreach (var t in go.transform.children.ToList()) Sync(t.gameObject);
    }

    static void Disable(Component c)
    {
        c.live = false;
        Stop(c);
        Send(c, "OnDisable");
    }

    internal static void Kill(Object o)
    {
        if (o is GameObject g)
        {
            g.active = false;
            Sync(g);
            foreach (var t in g.transform.children.ToList()) Kill(t.gameObject);
            foreach (var c in g.components.ToList()) Kill(c);
            (g.transform.parent == null ? roots : g.transform.parent.children).Remove(g.transform);
        }
        else if (o is Component c)
        {
            if (c.live) Disable(c);
            if (c.awoken) Send(c, "OnDestroy");
            c.gameObject.components.Remove(c);
        }
        o.destroyed = true;
    }

    internal static void Start(MonoBehaviour owner, IEnumerator it)
    {
        var r = new Routine { owner = owner, it = it };
        routines.Add(r);
        Step(r);
    }

    // null and WaitForEndOfFrame resume next frame, WaitForSeconds in simulated time
    static void Step(Routine r)
    {
        // Unity resumes after WaitForEndOfFrame later in the same frame; here it waits for the
        // next one.
        bool more = false;
        Guard(() => more = r.it.MoveNext());
        if (!more) routines.Remove(r);
        else r.wake = r.it.Current is WaitForSeconds w ? now + w.seconds : now + Time.deltaTime / 2;
    }

    internal static void Stop(Component owner) => routines.RemoveAll(r => r.owner == (object)owner);

    internal static void After(float seconds, Action act, MonoBehaviour owner = null, string method = null) =>
        timed.Add(new Timed { owner = owner, method = method, at = now + seconds, act = act });

    internal static void Cancel(MonoBehaviour owner, string method) =>
        timed.RemoveAll(t => t.owner == (object)owner && t.method == method);

    // a message by name, up the class chain, any access; an exception is logged and the frame goes on
    internal static void Send(Component c, string name)
    {
        if (c.destroyed) return;
        if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
            for (var t = c.GetType(); t != null && m == null; t = t.BaseType)
                methods[(c.GetType(), name)] = m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
        if (m != null) Guard(() => m.Invoke(c, null));
    }

    internal static void Guard(Action act)
    {
        try { act(); }
        catch (Exception e) { Debug.LogError((e is TargetInvocationException ? e.InnerException : e).ToString()); }
    }
}
