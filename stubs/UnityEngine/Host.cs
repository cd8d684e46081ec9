// Stand-in for the Unity engine's player loop and services (Time, Input, PlayerPrefs, AudioListener,
// Application, Debug, SceneManager). Host is the engine's own part: the example and the tests call
// it to run frames and press keys. There is no rendering, no collision detection and no disk.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Runs one frame of the given seconds: Start, rigidbody motion, Update, Invoke and
        /// coroutines, in that order, on scaled time.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.clock += Time.deltaTime;
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>().Where(b => !b.started))
            {
                if (Running(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (Rigidbody body in All<Rigidbody>().Where(b => !b.isKinematic && b.constraints != RigidbodyConstraints.FreezeAll))
            {
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>().Where(b => b.started))
            {
                if (Running(behaviour))
                {
                    behaviour.Send("Update");
                }
            }
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
            {
                foreach (var due in behaviour.invokes.Where(Due).ToList())
                {
                    behaviour.invokes.Remove(due);
                    behaviour.Send(due.method);
                }
                foreach (var due in behaviour.routines.Where(Due).ToList())
                {
                    behaviour.routines.Remove(due);
                    behaviour.Resume(due.routine);
                }
            }
            Input.keys.Clear();
        }

        /// <summary>Runs frames of 0.02 seconds until the seconds have passed.</summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / 0.02f); frames > 0; frames--)
            {
                Frame(0.02f);
            }
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.keys.Add(key);
        }

        static List<T> All<T>()
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
        }

        static bool Running(Behaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static bool Due<T>((T, double at) item)
        {
            return item.at <= Time.clock + 1e-4;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        internal static double clock;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("host opens " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("host quits");
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A load destroys every object of the scene; the host then builds the new scene's objects.</summary>
    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Where(o => o.transform.parent == null).ToList().ForEach(o => o.DestroyTree());
            active.name = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
        }
    }
}
