// Stands in for Unity's object model (Object, GameObject, Component, MonoBehaviour, coroutines).
// Not Unity: only what the scripts in src/ call, plus the few members the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool dead;
        internal virtual bool Dead => dead;

        // A destroyed object compares equal to null, as in Unity.
        static bool Alive(Object o) => !(o is null) && !o.Dead;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override string ToString() => name;

        /// <summary>Destroys a GameObject at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // A Component passed here is ignored in this stub, unlike Unity, which removes that
            // component from its GameObject.
            if (obj is GameObject go) Engine.toDestroy.Add(go);
        }

        /// <summary>An active copy named "name(Clone)"; the prefabs here have no children.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer, clone = true };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            // Every field, private or not, is copied member by member, so lists and arrays stay
            // shared with the original; Unity copies only serialized fields and gives the copy its
            // own lists and arrays.
            foreach (var c in original.components.Where(c => !(c is Transform)))
                copy.components.Add(c.CloneFor(copy));
            Engine.Activate(copy, true);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(Object target)
        {
            // A Component passed here is ignored in this stub, whereas Unity keeps that
            // Component's GameObject across loads.
            if (target is GameObject go) go.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept, clone;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>The host's: whether this object was made by Instantiate.</summary>
        public bool IsClone => clone;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && !Engine.building) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public bool CompareTag(string t) => tag == t;

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string t) => Engine.Active().Where(g => g.tag == t).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        internal override bool Dead => dead || gameObject.Dead;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null && gameObject.activeInHierarchy) return own;
            foreach (var child in transform.children)
            {
                var found = child.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        public bool CompareTag(string t) => gameObject.CompareTag(t);

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.awake = c.started = false;
            return c;
        }

        /// <summary>Runs to the first yield now, then once a frame; stops with its object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (c.Next()) Engine.coroutines.Add(c);
            return c;
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        float until;

        internal bool Next()
        {
            if (!routine.MoveNext()) return false;
            if (routine.Current is WaitForSeconds w) until = Time.time + w.seconds;
            return true;
        }

        internal bool Ready() => routine.Current switch
        {
            WaitForSeconds _ => Time.time >= until - 1e-4f,
            WaitWhile w => !w.predicate(),
            _ => true
        };
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitWhile : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;
    }
}
