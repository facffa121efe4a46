/*
 * Stand-in for the engine's player loop, for the host: the objects of the loaded scene, the scenes
 * in build order, and one frame at a time (Start, Update, coroutines, scroll views, scene load).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
        internal static string PendingScene;
        internal static int FrameCount;
        private static readonly HashSet<Behaviour> _started = new HashSet<Behaviour>();

        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build)
        {
            Scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static void Touch()
        {
            Input.touchCount = 1;
        }

        public static void PressKey(KeyCode key)
        {
            Input.Keys.Add(key);
        }

        public static void Frame(float deltaTime)
        {
            FrameCount++;
            Time.deltaTime = deltaTime;
            List<Behaviour> behaviours = StartNew();
            foreach (Behaviour behaviour in behaviours)
            {
                if (behaviour.isActiveAndEnabled && _started.Contains(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in Coroutines.ToList())
            {
                // Coroutines step after every Update, and one whose StartFrame is the current
                // frame waits until the next.
                if (coroutine.StartFrame < FrameCount && Coroutines.Contains(coroutine) && !Step(coroutine))
                {
                    Coroutines.Remove(coroutine);
                }
            }
            foreach (ScrollRect scrollRect in behaviours.OfType<ScrollRect>().Where(s => s.isActiveAndEnabled))
            {
                scrollRect.Move(deltaTime);
            }
            // Touch and key input last exactly one frame: touchCount and GetKeyDown report them
            // only during the Frame after Touch or PressKey.
            Input.touchCount = 0;
            Input.Keys.Clear();
            if (PendingScene != null)
            {
                LoadNow();
            }
        }

        // Everything not kept by DontDestroyOnLoad is destroyed, then the scene's builder runs.
        private static void LoadNow()
        {
            string name = PendingScene;
            PendingScene = null;
            foreach (GameObject gameObject in Objects.Where(o => !o.transform.root.gameObject._kept).ToList())
            {
                gameObject.OnDestroyed();
                Objects.Remove(gameObject);
            }
            _started.RemoveWhere(b => !b);
            Coroutines.RemoveAll(c => !c.Owner);
            SceneManager.ActiveScene = new Scene(name);
            Scenes.First(s => s.Key == name).Value();
            SceneManager.OnLoaded();
            // The new scene's scripts start before its first frame is drawn.
            StartNew();
        }

        // Start, once, on each active and enabled behaviour that has not started; returns them all.
        private static List<Behaviour> StartNew()
        {
            List<Behaviour> behaviours = Objects.SelectMany(o => o._components.OfType<Behaviour>()).ToList();
            foreach (Behaviour behaviour in behaviours)
            {
                if (behaviour.isActiveAndEnabled && _started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
            return behaviours;
        }

        private static bool Step(Coroutine coroutine)
        {
            try
            {
                return coroutine.Owner && coroutine.Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
        }

        // A script's exception is logged and the frame goes on, as in the engine.
        private static void Call(Behaviour behaviour, string method)
        {
            for (Type type = behaviour.GetType(); type != typeof(Behaviour); type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null)
                {
                    try
                    {
                        // The return value is dropped, so a Start written as an IEnumerator never
                        // runs its body here, where Unity would run it as a coroutine.
                        info.Invoke(behaviour, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException);
                    }
                    return;
                }
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Holds the constant frame time the host passes to Frame, 0.02 seconds from
        /// Commands.FrameTime, rather than a measured time.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();

        public static int touchCount { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return Keys.Contains(key);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
    }

    public struct Scene
    {
        public string name { get; private set; }

        internal Scene(string name)
        {
            this.name = name;
        }
    }

    public static class SceneManager
    {
        internal static Scene ActiveScene;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return ActiveScene;
        }

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (EngineLoop.Scenes.Any(s => s.Key == sceneName))
            {
                EngineLoop.PendingScene = sceneName;
            }
            else
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build");
            }
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex >= 0 && sceneBuildIndex < EngineLoop.Scenes.Count ? EngineLoop.Scenes[sceneBuildIndex].Key : "#" + sceneBuildIndex);
        }

        internal static void OnLoaded()
        {
            if (sceneLoaded != null)
            {
                sceneLoaded(ActiveScene, LoadSceneMode.Single);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            _listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in _listeners.ToList())
            {
                listener(arg0);
            }
        }
    }
}
