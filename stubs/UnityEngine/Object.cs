// Stand-in of the Unity engine (UnityEngine): the object model. Objects, their components and
// scripts, Instantiate (clones with children and components), Destroy at the end of the frame
// with OnDestroy, and Unity's rule that a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = string.Empty;
        internal bool destroyed;
        static long count;
        internal readonly long id = ++count;
        internal virtual bool Dead => destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.Dead, bn = b is null || b.Dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && Dead;
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here; Unity also instantiates a single component or
            // other Object.
            var go = ((GameObject)original).Clone(null, new Dictionary<Object, Object>());
            go.transform.position = position;
            go.transform.rotation = rotation;
            return go;
        }

        public static void Destroy(Object obj)
        {
            // A component is flagged at once and so compares equal to null right away. Unity
            // delays component destruction to the end of the frame, as it does for objects.
            if (obj is GameObject go) Engine.destroyQueue.Add(go);
            else if (obj is Component c) c.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal bool active = true;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parentT == null ? !prefab : transform.parentT.gameObject.activeInHierarchy);
        public void SetActive(bool value) { active = value; }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.scripts.Add(mb);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        // sans rien créer : seulement un composant déjà là
        public bool TryGetComponent<T>(out T component) where T : Component
        {
            component = components.OfType<T>().FirstOrDefault(c => !c.destroyed);
            return component != null;
        }

        public Component GetComponent(string type)
        {
            foreach (var c in components) if (c.GetType().Name == type && !c.destroyed) return c;
            var t = typeof(Object).Assembly.GetType("UnityEngine." + type);
            return t == null ? null : GetComponent(t);
        }

        // Les composants du moteur sont sur chaque objet, créés à la première demande ;
        // un script du jeu n'y est que s'il a été attaché.
        internal Component GetComponent(Type t)
        {
            foreach (var c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
            if (typeof(MonoBehaviour).IsAssignableFrom(t)) return null;
            // Unity returns null for a component the object lacks. This stub creates and attaches
            // any engine component, and a Renderer request gets a MeshRenderer.
            var made = (Component)Activator.CreateInstance(t == typeof(Renderer) ? typeof(MeshRenderer) : t);
            Attach(made);
            return made;
        }

        public static GameObject Find(string path)
        {
            var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (var root in Engine.roots)
            {
                if (path.StartsWith("/")) { var g = Walk(root, parts, 0); if (g != null) return g; }
                else { var g = Search(root, parts); if (g != null) return g; }
            }
            return null;
        }

        static GameObject Walk(GameObject g, string[] parts, int i)
        {
            if (!g.active || g.destroyed || g.name != parts[i]) return null;
            if (i == parts.Length - 1) return g;
            foreach (var c in g.transform.children)
            {
                var r = Walk(c.gameObject, parts, i + 1);
                if (r != null) return r;
            }
            return null;
        }

        static GameObject Search(GameObject g, string[] parts)
        {
            if (!g.active || g.destroyed) return null;
            var r = Walk(g, parts, 0);
            if (r != null) return r;
            foreach (var c in g.transform.children)
            {
                r = Search(c.gameObject, parts);
                if (r != null) return r;
            }
            return null;
        }

        // copie de l'objet, de ses enfants et de ses composants ; les références internes suivent la copie
        internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
        {
            // The clone keeps the original's name, where Unity adds "(Clone)". A root clone is
            // always active, while Unity keeps the original's active state.
            var go = new GameObject(name) { active = parent == null || active };
            map[this] = go;
            map[transform] = go.transform;
            go.transform.CopyFrom(transform);
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var c in components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = c.Copy();
                map[c] = copy;
                go.Attach(copy);
            }
            foreach (var child in transform.children) child.gameObject.Clone(go.transform, map);
            if (parent == null) RemapAll(go, map);
            return go;
        }

        static void RemapAll(GameObject go, Dictionary<Object, Object> map)
        {
            foreach (var c in go.components) c.Remap(map);
            foreach (var child in go.transform.children) RemapAll(child.gameObject, map);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Dead => destroyed || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);

        internal virtual Component Copy() => (Component)MemberwiseClone();

        internal void Remap(Dictionary<Object, Object> map)
        {
            if (this is Transform) return;
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(this) is Object o && map.TryGetValue(o, out var n))
                        f.SetValue(this, n);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int startFrame;
        internal float resumeAt;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine, startFrame = Time.frameCount };
            if (Engine.Step(co)) Engine.coroutines.Add(co);
            return co;
        }

        public static void print(object message) => Debug.Log(message);
    }
}
