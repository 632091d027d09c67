/*
 * Stands in for the Unity engine so that the game's scripts run outside it: the objects of a
 * scene, their components and behaviours. Written from what the scripts call; Engine.cs runs them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable 660, 661 // equality stays by reference; == also treats destroyed objects as null
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        // The object goes at the end of the frame.
        public static void Destroy(Object obj) => Engine.toDestroy.Add(obj);

        // Clones the object with its children and its components' field values under the parent.
        public static GameObject Instantiate(GameObject original, Transform parent) =>
            Engine.Awaken(original.Clone(parent));
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelfValue = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            activeSelfValue = value;
            Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Inactive children are searched too, unlike Unity, whose GetComponentInChildren skips
        /// inactive objects unless includeInactive is true.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        // Calls the named method, private ones too, on every behaviour of the object.
        public void SendMessage(string methodName)
        {
            // An object with no method of that name does nothing here, unlike Unity, where
            // SendMessage by default logs an error when nothing receives it.
            foreach (Behaviour behaviour in GetComponents<Behaviour>())
            {
                Engine.Call(behaviour, methodName);
            }
        }

        /// <summary>
        /// Only the name is compared, so a path such as A/B is matched as a plain name, unlike
        /// Unity's Find, which follows it.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelfValue = activeSelfValue };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component component in components.Skip(1))
            {
                // Field values are copied as they stand, so a reference to an object inside the
                // original still points there, unlike Unity, which redirects it to the copy.
                copy.components.Add(component.CloneTo(copy));
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Clone(copy.transform);
            }
            return copy;
        }

        internal void DestroyNow()
        {
            while (transform.childCount > 0)
            {
                transform.GetChild(0).gameObject.DestroyNow();
            }
            transform.parent = null;
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        internal Component CloneTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is Behaviour behaviour)
            {
                behaviour.awoken = behaviour.started = false;
            }
            return copy;
        }
    }

    // Positions add up along the parents; rotation does not carry over to children.
    public class Transform : Component
    {
        Transform parentValue;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; set; }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentValue;
            set
            {
                Vector3 keep = position;
                parentValue?.children.Remove(this);
                parentValue = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Angles are summed per axis and reduced with %, so -30 stays -30, unlike Unity, which
        /// composes rotations and reports eulerAngles from 0 to 360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine up to its first yield at once; Engine resumes it in later frames.
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal int frame;
        internal double resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
