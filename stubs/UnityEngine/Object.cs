// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, MonoBehaviour.
// Messages (Awake, OnEnable, Start, ...) are sent by Host, which does the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    // as in the engine, a destroyed object equals null
    public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    static bool Dead(Object o) => (object)o == null || o.destroyed;

    /// <summary>
    /// With no delay, this stub destroys at once, sending OnDisable and OnDestroy inside the call,
    /// whereas Unity defers destruction to the end of the current frame.
    /// </summary>
    public static void Destroy(Object obj, float t = 0)
    {
        if (t > 0) Host.After(t, () => Destroy(obj));
        else if (!Dead(obj)) Host.Kill(obj);
    }

    // copies the object, its children and its components' field values
    public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
    {
        GameObject copy = Clone(original);
        copy.name = original.name + "(Clone)";
        copy.transform.SetParent(parent, worldPositionStays);
        copy.active = original.active;
        Host.Sync(copy);
        return copy;
    }

    static GameObject Clone(GameObject g)
    {
        var copy = new GameObject(g.name) { active = false };
        copy.transform.localPosition = g.transform.localPosition;
        copy.transform.localScale = g.transform.localScale;
        // Unlike Unity, this copies every instance field, private and unserialized ones too.
        // References to objects inside the copied hierarchy still point at the original's objects
        // rather than at the copies.
        foreach (var c in g.components.Where(c => !(c is Transform)))
        {
            var n = (Component)Activator.CreateInstance(c.GetType());
            for (var t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(n, f.GetValue(c));
            n.gameObject = copy;
            copy.components.Add(n);
        }
        foreach (var t in g.transform.children)
        {
            GameObject child = Clone(t.gameObject);
            child.transform.SetParent(copy.transform, false);
            child.active = t.gameObject.active;
        }
        return copy;
    }
}

public sealed class GameObject : Object
{
    internal bool active = true;
    internal readonly List<Component> components = new List<Component>();
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        Host.roots.Add(transform);
    }

    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (active == value) return;
        active = value;
        Host.Sync(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        // the serializer's defaults: "" for strings, empty arrays
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.GetValue(c) == null && f.FieldType == typeof(string)) f.SetValue(c, "");
            else if (f.GetValue(c) == null && f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
        components.Add(c);
        Host.Sync(this);
        return c;
    }
}

public class Component : Object
{
    internal bool awoken, live, started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

    public T[] GetComponentsInChildren<T>(bool includeInactive)
    {
        var found = new List<T>();
        void Collect(Transform t)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (var c in t.children) Collect(c);
        }
        Collect(transform);
        return found.ToArray();
    }
}

public class Transform : Component
{
    internal Transform parent;
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;

    public Vector3 position
    {
        // Position here is a plain sum of local positions; unlike Unity, parent rotation and scale
        // are ignored.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public void SetParent(Transform p, bool worldPositionStays = true)
    {
        Vector3 pos = position;
        (parent == null ? Host.roots : parent.children).Remove(this);
        parent = p;
        (p == null ? Host.roots : p.children).Add(this);
        if (worldPositionStays) position = pos;
        Host.Sync(gameObject);
    }

    // "a/b": children by name, inactive ones too
    public Transform Find(string path)
    {
        Transform t = this;
        foreach (string part in path.Split('/'))
            if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
        return t;
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Host.Start(this, routine);
    public void StopAllCoroutines() => Host.Stop(this);
    public void Invoke(string methodName, float time) => Host.After(time, () => Host.Send(this, methodName), this, methodName);
    public void CancelInvoke(string methodName) => Host.Cancel(this, methodName);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class WaitForEndOfFrame { }
