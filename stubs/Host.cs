// Stand-in for the Unity player loop: the host side that Unity itself would be. The host registers a builder of
// scenes by name; this class loads one, runs frames, taps an object by name and lets time pass. Nothing else.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static Action<string> Builder;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string sceneName = "";
        internal static string sceneToLoad;
        private static bool building;

        public static void Load(string scene)
        {
            foreach (GameObject o in objects.ToList()) if (!o.destroyed) o.Kill();
            doomed.Clear();
            sceneName = scene;
            building = true;
            Builder(scene);
            building = false;
            Wake();
        }

        public static void Frame()
        {
            Wake();
            for (List<MonoBehaviour> fresh; (fresh = behaviours.Where(b => b.awoken && !b.started && b.enabled && b.Alive).ToList()).Count > 0;)
            {
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            // FixedUpdate runs exactly once per frame here whenever timeScale is above zero, and
            // bodies move by velocity alone with no gravity or collisions; Unity runs FixedUpdate
            // zero or more times per frame by elapsed time and simulates full 2D physics.
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                    body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            }
            Each("Update");
            foreach (Object o in doomed.ToList())
            {
                if (o is GameObject g) g.Kill();
                else if (o is Component c) c.Kill(true);
            }
            doomed.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
            }
        }

        public static bool Tap(string name)
        {
            Vector3 eye = Camera.main.transform.position;
            GameObject target = FindAll(name).OrderBy(o => Math.Abs(o.transform.position.x - eye.x) < 9 && Math.Abs(o.transform.position.y - eye.y) < 5 ? 0 : 1).FirstOrDefault();
            if (target == null) return false;
            Input.mousePosition = target.transform.position;
            Input.tapped = true;
            Frame();
            Input.tapped = false;
            return true;
        }

        public static void Wait(float seconds)
        {
            // Wait treats each Frame as one fixedDeltaTime step.
            for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++) Frame();
        }

        internal static void Wake()
        {
            if (building) return;
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.awoken && b.Alive)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            }
        }

        internal static IEnumerable<GameObject> FindAll(string name)
        {
            string[] path = name.Split('/');
            return objects.Where(o => !o.destroyed && o.activeInHierarchy && OnPath(o.transform, path, path.Length - 1));
        }

        private static bool OnPath(Transform t, string[] path, int i)
        {
            return t != null && t.name == path[i] && (i == 0 || OnPath(t.parent, path, i - 1));
        }

        private static void Each(string method)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b.started && b.enabled && b.Alive) b.Call(method);
            }
        }
    }
}
