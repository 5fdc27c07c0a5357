// Stand-in for the Unity engine (not Unity's code): objects, components and the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>
        /// Only this bool conversion treats a destroyed object as gone. An == null comparison still
        /// sees it as present, whereas Unity overloads == to make the same check.
        /// </summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Copy(original, position, rotation);

        /// <summary>
        /// Only a GameObject is accepted: passing a component fails the cast, while Unity's Destroy
        /// removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).keep = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        [NonSerialized] internal bool keep, prefab;
        [NonSerialized] internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Host.all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.InScene);
        internal bool Live => InScene && activeInHierarchy;
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Refresh(this);
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.go = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            Host.Refresh(this);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            var receivers = components.OfType<MonoBehaviour>().Where(b => Host.Method(b, methodName) != null).ToList();
            if (receivers.Count == 0 && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver");
            foreach (var b in receivers) Host.Call(b, methodName);
        }

        public static GameObject Find(string name) => Host.Find(name, false);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public GUIText guiText => go.guiText;
        public GUITexture guiTexture => go.guiTexture;
        public T GetComponent<T>() where T : class => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                Host.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, live, started;

        /// <summary>
        /// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.Begin(this, routine, false);

        public void Invoke(string methodName, float time) => Host.Begin(this, Later(methodName, time), true);

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Call(this, methodName);
        }

        public void CancelInvoke() => Host.Stop(r => r.owner == this && r.invoke);
    }

    public class Transform : Component
    {
        Vector3 local, scale = new Vector3(1, 1, 1);
        Quaternion turn = Quaternion.identity;
        [NonSerialized] Transform up;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 localScale { get => scale; set => scale = value; }
        public Vector3 localEulerAngles { get => turn.eulerAngles; set => turn = Quaternion.Euler(value); }
        public int childCount => children.Count;

        Num.Matrix4x4 World => Num.Matrix4x4.CreateScale(scale.N) * Num.Matrix4x4.CreateFromQuaternion(turn.N) * Num.Matrix4x4.CreateTranslation(local.N) * (up?.World ?? Num.Matrix4x4.Identity);
        Vector3 Lossy => up == null ? scale : Scaled(up.Lossy);

        Vector3 Scaled(Vector3 by) => new Vector3(scale.x * by.x, scale.y * by.y, scale.z * by.z);

        public Vector3 position
        {
            get => up == null ? local : Vector3.Of(Num.Vector3.Transform(local.N, up.World));
            set
            {
                Num.Matrix4x4.Invert(up?.World ?? Num.Matrix4x4.Identity, out var inverse);
                local = Vector3.Of(Num.Vector3.Transform(value.N, inverse));
            }
        }

        public Quaternion rotation
        {
            get => up == null ? turn : Quaternion.Of(up.rotation.N * turn.N);
            set => turn = up == null ? value : Quaternion.Of(Num.Quaternion.Inverse(up.rotation.N) * value.N);
        }

        // Keeps the world position, rotation and scale, as Unity does.
        public Transform parent
        {
            get => up;
            set
            {
                var p = position;
                var r = rotation;
                var s = Lossy;
                up?.children.Remove(this);
                Link(value);
                position = p;
                rotation = r;
                var by = value?.Lossy ?? new Vector3(1, 1, 1);
                scale = new Vector3(s.x / by.x, s.y / by.y, s.z / by.z);
                Host.Refresh(gameObject);
            }
        }

        internal void Link(Transform value)
        {
            up = value;
            value?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => position = Vector3.Of(position.N + Num.Vector3.Transform(translation.N, rotation.N));

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }
}
