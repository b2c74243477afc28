// Stand-in for the Unity engine's player loop, driven by the console host: it registers the
// scenes in build order, runs frames in fixed real steps and keeps what scripts threw.
// Not part of Unity's API.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 60f;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
        internal static List<Action> nextFrame = new List<Action>();
        internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static Scene activeScene;
        internal static int pendingScene = -1;
        internal static bool building;

        /// <summary>Exceptions thrown by scripts, in order.</summary>
        public static List<Exception> Exceptions = new List<Exception>();

        /// <summary>Sounds played: clip name and volume.</summary>
        public static List<string> Sounds = new List<string>();

        /// <summary>False once Application.Quit has run.</summary>
        public static bool Running = true;

        /// <summary>Every live object, active or not, in creation order.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.ToArray(); }
        }

        /// <summary>A fresh engine: no objects, scenes, input or saved-data cache.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            objects.Clear();
            startQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            nextFrame.Clear();
            scenes.Clear();
            Exceptions.Clear();
            Sounds.Clear();
            pendingScene = -1;
            Running = true;
            Time.time = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            Input.down.Clear();
            Physics2D.ignored.Clear();
            Physics2D.contacts.Clear();
            PlayerPrefs.values = null;
            SceneManager.ClearHandlers();
        }

        /// <summary>Registers a scene; its build index is the order of registration.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Loads scene 0 at once.</summary>
        public static void Begin()
        {
            LoadScene(0);
        }

        /// <summary>Keyboard key goes down for the next frame.</summary>
        public static void KeyDown(KeyCode key)
        {
            Input.down.Add(key);
        }

        /// <summary>Runs frames for this many seconds of real time, or until the game quits.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0 && Running; i--)
            {
                Frame();
            }
        }

        /// <summary>One frame: scene load, Starts, FixedUpdate, physics, Update, coroutines and Invokes, destroys.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
            Action[] callbacks = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in callbacks)
            {
                Call(a);
            }
            RunStarts();
            Broadcast("FixedUpdate");
            Physics2D.Simulate(Time.deltaTime);
            Broadcast("Update");
            Input.down.Clear();
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && c.Due)
                {
                    c.Step();
                }
            }
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.time <= Time.time && invokes.Remove(inv))
                {
                    inv.owner.Send(inv.method);
                }
            }
            foreach (KeyValuePair<GameObject, float> d in destroys.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
        }

        internal static void Report(Exception e)
        {
            Console.WriteLine("Exception: " + e);
            Exceptions.Add(e);
        }

        /// <summary>Runs a callback as script code runs: an exception is printed and kept.</summary>
        public static void Call(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        static void RunStarts()
        {
            while (startQueue.Count > 0)
            {
                MonoBehaviour mb = startQueue[0];
                startQueue.RemoveAt(0);
                if (mb != null && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.started && mb.enabled && go.activeInHierarchy)
                    {
                        mb.Send(message);
                    }
                }
            }
        }

        internal static void SendToAll(string message, params object[] args)
        {
            foreach (GameObject go in objects.ToArray())
            {
                SendTo(go, message, args);
            }
        }

        internal static void SendTo(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && go.activeInHierarchy)
                {
                    mb.Send(message, args);
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            if (go.activeInHierarchy)
            {
                go.Deactivate();
            }
            go.transform.parent = null;
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            go.transform.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    coroutines.RemoveAll(x => x.owner == mb);
                    invokes.RemoveAll(x => x.owner == mb);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        // Destroys every object not kept by DontDestroyOnLoad, builds the scene, wakes it, then
        // raises sceneLoaded before any of its scripts Start.
        internal static void LoadScene(int index)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.keep)
                {
                    DestroyNow(go);
                }
            }
            activeScene = new Scene(scenes[index].Key, index);
            int first = objects.Count;
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
            {
                if (go.transform.parent == null && go.activeSelf)
                {
                    go.Activate();
                }
            }
            SceneManager.RaiseLoaded(activeScene);
        }
    }
}
