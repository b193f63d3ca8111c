// Stand-in for the Unity engine's services and built-in components (PlayerPrefs, Random, Time, Input, Camera,
// Physics2D, scenes, audio, sprites, text, 2D physics, UI): plain versions of the members the game's scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        private static string saveFile;

        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        public static void SetInt(string key, int value) { prefs[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static void SetString(string key, string value) { prefs[key] = value; }

        public static void DeleteAll() { prefs.Clear(); }

        // The host names the save file: it is read now, and written by Save().
        public static void Open(string file)
        {
            saveFile = file;
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t', 3);
                if (parts[1] == "int") prefs[parts[0]] = int.Parse(parts[2]);
                else prefs[parts[0]] = parts[2];
            }
        }

        public static void Save()
        {
            if (saveFile != null) File.WriteAllLines(saveFile, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }

        public static void InitState(int seed) { random = new System.Random(seed); }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>
        /// A fixed step of 0.02 seconds scaled by timeScale; Unity instead measures the real time
        /// of each frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }

        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly bool[] buttonsHeld = new bool[3];
        internal static bool tapped;

        /// <summary>
        /// Only button 0 can report a press here, and only from the host's tap; Unity reports
        /// presses for each mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }

        public static bool GetMouseButton(int button) { return buttonsHeld[button]; }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Host.sceneName; } }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Host.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

        /// <summary>
        /// Returns the position unchanged, unlike Unity, which projects screen pixels through the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Direction and distance are ignored: this picks the enabled collider whose box contains
        /// the origin, nearest centre first, where Unity casts along the direction.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity) { return At(origin); }

        public static RaycastHit2D GetRayIntersection(Ray ray) { return At(ray.origin); }

        private static RaycastHit2D At(Vector2 point)
        {
            return new RaycastHit2D
            {
                collider = Object.FindObjectsOfType<Collider2D>()
                    .Where(c => c.enabled && System.Math.Abs(c.transform.position.x - point.x) <= c.size.x / 2 && System.Math.Abs(c.transform.position.y - point.y) <= c.size.y / 2)
                    .OrderBy(c => System.Math.Pow(c.transform.position.x - point.x, 2) + System.Math.Pow(c.transform.position.y - point.y, 2))
                    .FirstOrDefault()
            };
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float drag;
    }

    public class DistanceJoint2D : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays no sound, unlike Unity.
        /// </summary>
        public void Play() { }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.sceneToLoad = sceneName; }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
