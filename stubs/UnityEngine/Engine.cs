// A stand-in for the Unity engine: the frame loop, scene loading and the events printed in place of the screen and the speakers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The part of the engine that the host drives: scenes, frames, and the printed events.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.02f;

        /// <summary>
        /// Where the events go, one line each, starting with the game time.
        /// </summary>
        public static TextWriter Out = Console.Out;

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Invocation> coroutines = new List<Invocation>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;
        static bool building;
        static string pendingScene;
        static GameObject hovered;

        internal static double time
        {
            get { return frame * (double)Step; }
        }

        /// <summary>
        /// The objects of the scene, active or not.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        internal class Invocation
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public double due;
            public IEnumerator routine;

            public Invocation(MonoBehaviour owner, string method, double due)
            {
                this.owner = owner;
                this.method = method;
                this.due = due;
            }
        }

        /// <summary>
        /// Registers the builder that makes a scene's objects; the order of registration gives the scene's index.
        /// </summary>
        public static void AddScene(string name, Action builder)
        {
            if (!sceneNames.Contains(name))
            {
                sceneNames.Add(name);
            }
            builders[name] = builder;
        }

        /// <summary>
        /// Takes an object and its children out of the scene, to be copied by Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Prefab(go.transform.GetChild(i).gameObject);
            }
            return go;
        }

        /// <summary>
        /// Starts afresh at time 0 with the scene of that name.
        /// </summary>
        public static void Open(string scene)
        {
            building = true;
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            building = false;
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            Physics2D.touching.Clear();
            frame = 0;
            quit = false;
            hovered = null;
            Load(scene);
        }

        /// <summary>
        /// Runs one frame holding the keys (down this frame where pressed) with the pointer over the named object.
        /// </summary>
        public static void Frame(ICollection<KeyCode> held, bool pressed, string pointer)
        {
            Input.held = held;
            Input.pressed = pressed;
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            Send("FixedUpdate");
            Physics2D.Simulate();
            GameObject target = pointer == null ? null : GameObject.Find(pointer);
            if (target != null)
            {
                if (!ReferenceEquals(target, hovered))
                {
                    SendAll(target, "OnMouseEnter");
                }
                SendAll(target, "OnMouseOver");
            }
            hovered = target;
            Send("Update");
            foreach (Invocation invocation in invokes.Where(Due).OrderBy(i => i.due).ToArray())
            {
                invokes.Remove(invocation);
                if (!invocation.owner.destroyed)
                {
                    Call(invocation.owner, invocation.method);
                }
            }
            foreach (Invocation coroutine in coroutines.Where(Due).ToArray())
            {
                coroutines.Remove(coroutine);
                Resume(coroutine, coroutine.routine);
            }
            DestroyQueued();
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
            frame++;
        }

        internal static void Print(string text)
        {
            if (!building)
            {
                Out.WriteLine(time.ToString("0.00", CultureInfo.InvariantCulture) + " " + text);
            }
        }

        internal static void LoadScene(string name)
        {
            pendingScene = name;
        }

        /// <summary>
        /// Destroys all but the kept objects, builds the scene and tells the survivors.
        /// </summary>
        static void Load(string name)
        {
            pendingScene = null;
            GameObject[] survivors = objects.Where(go => go.kept && go.transform.parent is null).ToArray();
            foreach (GameObject go in objects.ToArray())
            {
                if (!survivors.Contains(go) && go.transform.parent is null)
                {
                    DestroyNow(go);
                }
            }
            Application.loadedLevelName = name;
            Print("scene " + name);
            building = true;
            if (builders.TryGetValue(name, out Action builder))
            {
                builder();
            }
            building = false;
            foreach (GameObject go in objects.ToArray())
            {
                Awaken(go);
            }
            DestroyQueued();
            foreach (GameObject go in survivors)
            {
                SendAll(go, "OnLevelWasLoaded", sceneNames.IndexOf(name));
            }
        }

        /// <summary>
        /// Awakes the components of an active object and its children that have not been awoken.
        /// </summary>
        internal static void Awaken(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy || !objects.Contains(go))
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                if (!component.awoken && !destroyQueue.Contains(go))
                {
                    component.awoken = true;
                    component.OnEngineAwake();
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Awaken(go.transform.GetChild(i).gameObject);
            }
        }

        static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                GameObject go = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(go);
            }
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            for (int i = go.transform.childCount - 1; i >= 0; i--)
            {
                DestroyNow(go.transform.GetChild(i).gameObject);
            }
            foreach (Component component in go.components)
            {
                (component as AudioSource)?.Stop();
                component.destroyed = true;
            }
            go.transform.SetParent(null);
            go.transform.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static GameObject Copy(GameObject original, string name)
        {
            GameObject copy = new GameObject(name);
            copy.tag = original.tag;
            copy.active = original.active;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                component.CopyTo(copy);
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                GameObject child = original.transform.GetChild(i).gameObject;
                Copy(child, child.name).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Runs a coroutine on to its next yield and schedules the step after it.
        /// </summary>
        internal static void Resume(Invocation coroutine, IEnumerator routine)
        {
            if (coroutine.owner.destroyed || !routine.MoveNext())
            {
                return;
            }
            coroutine.routine = routine;
            coroutine.due = time + (routine.Current is WaitForSeconds wait ? wait.seconds : Step / 2);
            coroutines.Add(coroutine);
        }

        static bool Due(Invocation invocation)
        {
            return invocation.due <= time + 1e-6;
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && !script.destroyed && script.gameObject.activeInHierarchy;
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray());
        }

        /// <summary>
        /// Sends a message to every started, enabled script on an active object.
        /// </summary>
        static void Send(string message)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && Runs(script))
                {
                    Call(script, message);
                }
            }
        }

        internal static void SendAll(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Call(script, message, args);
            }
        }

        /// <summary>
        /// Calls a script's method by name, if it has one; an error in it is reported and play goes on, as in Unity.
        /// </summary>
        internal static object Call(MonoBehaviour script, string name, params object[] args)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = method;
            }
            if (method == null || method.GetParameters().Length != args.Length)
            {
                return null;
            }
            try
            {
                return method.Invoke(script, args);
            }
            catch (TargetInvocationException error)
            {
                Console.Error.WriteLine(time.ToString("0.00", CultureInfo.InvariantCulture) + " " + type.Name + "." + name + ": " + error.InnerException);
                return null;
            }
        }
    }
}
