/*
 * Stands in for the Unity engine so that the game's scripts run outside it: the frame loop, time,
 * input, the pointer's raycast, scene loading and the log. The start (example/) registers the
 * scenes, feeds input and calls Engine.Frame; there is no rendering and no physics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        internal static int frame;
        internal static double clock;

        // Every object of the current scene, inactive ones too, in the order they were made.
        public static IReadOnlyList<GameObject> sceneObjects => objects;

        // One frame in Unity's order: Start, mouse events, Update, coroutines and Invoke calls,
        // destroys, then a pending scene load.
        public static void Frame()
        {
            frame++;
            clock += Time.deltaTime;
            for (bool started = true; started;)
            {
                started = false;
                foreach (Behaviour behaviour in Running().Where(b => !b.started))
                {
                    if (Runs(behaviour))
                    {
                        behaviour.started = started = true;
                        Call(behaviour, "Start");
                    }
                }
            }
            GameObject pointed = Input.pointerOver;
            if (Input.GetMouseButtonDown(0) && pointed != null && pointed.activeInHierarchy)
            {
                if (pointed.GetComponent<Collider>() != null)
                {
                    pointed.SendMessage("OnMouseDown");
                }
                foreach (IPointerClickHandler handler in pointed.GetComponents<IPointerClickHandler>())
                {
                    Guard(() => handler.OnPointerClick(new PointerEventData()));
                }
            }
            foreach (Behaviour behaviour in Running().Where(b => b.started))
            {
                if (Runs(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.owner == null)
                {
                    coroutine.done = true;
                }
                else if (!coroutine.done && Due(coroutine))
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            toDestroy.OfType<GameObject>().ToList().ForEach(o => o.DestroyNow());
            toDestroy.Clear();
            if (SceneManager.pending >= 0)
            {
                Load(SceneManager.pending);
            }
            Input.EndFrame();
        }

        // The current scene's objects go, the registered builder makes the new ones, and those
        // that are active wake up once all of them are there.
        static void Load(int index)
        {
            SceneManager.pending = -1;
            objects.Where(o => o.transform.parent == null).ToList().ForEach(o => o.DestroyNow());
            coroutines.Clear();
            loading = true;
            SceneManager.scenes[index]();
            loading = false;
            objects.ToList().ForEach(o => Awaken(o));
        }

        static List<Behaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Behaviour>()).ToList();

        static bool Runs(Behaviour behaviour) =>
            behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

        // Awake, once, for each behaviour of an active object as it comes into the scene.
        internal static GameObject Awaken(GameObject go)
        {
            if (!loading && go.activeInHierarchy)
            {
                foreach (Behaviour behaviour in go.GetComponents<Behaviour>().Where(b => !b.awoken))
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
                for (int i = 0; i < go.transform.childCount; i++)
                {
                    Awaken(go.transform.GetChild(i).gameObject);
                }
            }
            return go;
        }

        // Calls the most derived parameterless method of that name, private or public; an
        // exception is logged and the frame goes on, as in Unity.
        internal static void Call(object target, string name)
        {
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            if (method != null)
            {
                Guard(() => method.Invoke(target, null));
            }
        }

        static void Guard(System.Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            bool more = false;
            Guard(() => more = coroutine.routine.MoveNext());
            coroutine.done = !more;
            coroutine.waitFor = coroutine.done ? null : coroutine.routine.Current;
            coroutine.frame = frame;
            if (coroutine.waitFor is WaitForSeconds wait)
            {
                coroutine.resumeAt = clock + wait.seconds;
            }
        }

        // null waits a frame, WaitForSeconds simulated time, a Coroutine until it ends.
        static bool Due(Coroutine coroutine) =>
            coroutine.frame < frame && (coroutine.waitFor is Coroutine inner ? inner.done
                : !(coroutine.waitFor is WaitForSeconds) || clock >= coroutine.resumeAt - 1e-6);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

    // Keys and buttons are down for the one frame after the start presses them.
    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<int> buttonsDown = new HashSet<int>();
        public static Vector3 mousePosition;

        // The object the pointer rests on, as the start sets it: there is no geometry.
        public static GameObject pointerOver;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void PressMouseButton(int button) => buttonsDown.Add(button);

        internal static void EndFrame()
        {
            keysDown.Clear();
            buttonsDown.Clear();
        }
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        // Hits the object that the pointer rests on, when it is active and has a Collider.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            GameObject target = Input.pointerOver;
            bool hits = target != null && target.activeInHierarchy && target.GetComponent<Collider>() != null;
            hitInfo = new RaycastHit { transform = hits ? target.transform : null };
            return hits;
        }
    }

    // Written to standard error, apart from what the start prints.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        internal static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
        internal static int pending = -1;

        // What Unity's build settings hold: the start registers how to build each scene.
        public static void AddScene(int sceneBuildIndex, System.Action build) => scenes[sceneBuildIndex] = build;

        // The scene is built at the end of the frame; static fields keep their values.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadSceneAsync(int sceneBuildIndex) => pending = sceneBuildIndex;
    }
}
