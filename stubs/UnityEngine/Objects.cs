// Stand-in for the Unity engine: not the engine. Objects, components and the transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, this class does not overload ==, so a held reference to a destroyed
    /// object is still not equal to null; only lookups such as FindObjectOfType drop that object.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() => name;

        /// <summary>
        /// An active copy in the scene: each component copied field by field, then woken.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            // MemberwiseClone makes a shallow copy, so reference fields still point at the
            // original's objects, whereas Unity remaps references inside the prefab to the clone.
            foreach (var c in original.components.Where(c => !(c is Transform))) copy.Attach(c.Copy());
            foreach (var c in copy.components.ToList()) Engine.Call(c, "Awake");
            return copy;
        }

        /// <summary>
        /// The object goes at the end of the frame in which t seconds of scaled time have passed;
        /// of many calls the earliest counts.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // A component passed here is ignored, whereas Unity destroys that component.
            if (obj is GameObject go) go.destroyAt = Math.Min(go.destroyAt, Engine.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject go) go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.live).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;
        internal readonly bool prefab;
        internal double destroyAt = double.MaxValue;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = Attach(new Transform());
            if (!prefab) Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>In the scene, not destroyed and active: updated, found and touched.</summary>
        internal bool live => !destroyed && !prefab && activeSelf;

        /// <summary>
        /// This stub only sets the flag, whereas Unity sends OnEnable or OnDisable here and calls
        /// Awake on an object's first activation.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            if (live) Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.live && o.tag == tag).ToArray();

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour behaviour) behaviour.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the body at once up to its first yield, then on from the frame loop.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine(this, routine);
            if (running.Next()) Engine.routines.Add(running);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 up => rotation * Vector3.up;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }
}
