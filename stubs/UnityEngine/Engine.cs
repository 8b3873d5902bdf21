// Stand-in for the Unity engine: the host's side of it, which registers and loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int sceneToLoad = -1;

        public static void AddScene(int index, Action build)
        {
            scenes[index] = build;
        }

        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            return gameObject;
        }

        public static void Step()
        {
            Time.time += Time.deltaTime;
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Physics2D.Simulate();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.until <= Time.time && !Resume(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
            Input.Clear();
            foreach (GameObject gameObject in destroyed)
            {
                if (objects.Remove(gameObject))
                {
                    Console.WriteLine("Destroy " + gameObject.name);
                }
            }
            destroyed.Clear();
            if (sceneToLoad >= 0)
            {
                objects.Clear();
                coroutines.Clear();
                scenes[sceneToLoad]();
                sceneToLoad = -1;
            }
        }

        internal static bool Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                return false;
            }
            coroutine.until = Time.time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }

        internal static void Send(GameObject gameObject, string method, object argument)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                Call(behaviour, method, argument);
            }
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, arguments);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed, writable 0.02 s here; in Unity deltaTime is a read-only property giving the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
