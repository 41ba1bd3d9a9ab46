// Stand-in for Unity, not the engine: objects, components, the player loop, input and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // An object of the loaded scene, holding components; hidden with its parent
    public class GameObject
    {
        public string name, tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // This only sets the flag, whereas Unity also sends OnEnable or OnDisable to the
            // object's scripts.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once on an added script, but this stub never calls Awake.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls the script's method of that name, private or public, as Unity does
        internal void Send(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    // Position and rotation; the parent only hides its children with it
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        // Turns by Euler angles in local space
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        // Turns forward toward the point, keeping up upward
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float rad = 180f / MathF.PI;
            rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * rad, MathF.Atan2(d.x, d.z) * rad, 0);
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material[] materials;
    }

    // Unity's player loop, one call a frame: Start once, then Update, then LateUpdate, then triggers and the scene load asked for
    public static class PlayerLoop
    {
        public static void Frame()
        {
            StartScripts();
            foreach (string method in new[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour script in Scripts())
                {
                    script.Send(method);
                }
            }
            // Triggers come after LateUpdate here, whereas Unity sends them in its physics step,
            // before Update.
            Physics.SendTriggers();
            Input.keysDown.Clear();
            SceneManager.EndFrame();
            // A scene just loaded starts before the host's next input, as Unity's Start comes before its event system's clicks
            StartScripts();
        }

        static void StartScripts()
        {
            foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
            {
                script.started = true;
                script.Send("Start");
            }
        }

        // The enabled scripts on active objects, checked again as each runs
        static IEnumerable<MonoBehaviour> Scripts()
        {
            return SceneManager.Active<MonoBehaviour>().ToList().Where(script => script.enabled && script.gameObject.activeInHierarchy);
        }
    }

    public enum KeyCode
    {
        Return,
        E,
        Escape
    }

    // What the host set for this frame: the keys that went down in it, and the axes held
    public static class Input
    {
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // An unknown axis gives 0 here, whereas Unity throws for an axis it has not set up.
            return axes.GetValueOrDefault(axisName);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState = CursorLockMode.None;
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // The game's data folder, in the user's own application-data folder; the host can set it
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DogGame");
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }
}
