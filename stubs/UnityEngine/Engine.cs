// Stand-in for the Unity engine's player loop, scene loading and physics messages: the host's side,
// which the start in example/ and the tests drive. Frames, input, trigger and collision contacts are
// handed in by the host; nothing is simulated or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public double due;
            public int frame;
            public bool done;
        }

        public const float FrameTime = 1 / 60f;
        internal static List<GameObject> objects = new List<GameObject>();
        static (string name, Action build)[] scenes = new (string, Action)[0];
        static bool building;
        static int loaded = -1, pending = -1, frame;
        internal static double time;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes =
            new List<(MonoBehaviour, string, double)>();
        static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();

        public static IReadOnlyList<GameObject> Objects => objects;
        public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.ints;
        internal static int SceneIndex => loaded;
        internal static string SceneName(int index) => scenes[index].name;
        internal static int SceneIndexOf(string name) => Array.FindIndex(scenes, s => s.name == name);

        // The build's scenes, by index; each builds its objects as a saved scene holds them.
        public static void SetScenes(params (string name, Action build)[] list) => scenes = list;

        internal static void RequestLoad(int index) => pending = index;
        internal static bool IsLive(GameObject go) => !building && objects.Contains(go);

        // Loads at once: the old scene's objects are destroyed, the new one is built, then woken.
        public static void Load(int index)
        {
            // Old objects get no OnDisable or OnDestroy here, unlike Unity, which sends both to
            // the scripts of a scene being unloaded.
            foreach (var go in objects.ToList()) Object.Destroy(go);
            objects = new List<GameObject>();
            routines.Clear();
            invokes.Clear();
            contacts.Clear();
            loaded = index;
            building = true;
            scenes[index].build();
            building = false;
            Console.WriteLine("loaded scene " + scenes[index].name);
            foreach (var go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (var b in go.GetComponents<MonoBehaviour>()) Wake(b);
        }

        // Keeps a prefab out of the scene: it is neither woken, found nor updated.
        public static GameObject KeepOut(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform) KeepOut(child.gameObject);
            return go;
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject go, bool on)
        {
            if (!IsLive(go)) return;
            foreach (var b in go.GetComponents<MonoBehaviour>())
                if (on) Wake(b);
                else if (b.enabled && b.awoken) Send(b, "OnDisable");
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        // Calls a message such as Update or OnTriggerEnter where the script has one; an exception is
        // printed and play goes on, as in the engine.
        internal static object Send(MonoBehaviour b, string message, object arg = null)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + message);
                return null;
            }
        }

        // One frame of FrameTime unscaled seconds; the host's event, if any, comes before Update.
        public static void Frame(Action during = null)
        {
            frame++;
            // deltaTime is the fixed FrameTime times timeScale, so at scale 1 one second is always
            // 60 frames. In Unity it follows the real length of each frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Running().Where(b => !b.started))
                if (Ready(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var (a, b) in contacts.ToList())
                if (a.activeInHierarchy && b.activeInHierarchy) Touch(a, b, "OnTriggerStay");
            during?.Invoke();
            foreach (var b in Running()) if (b.started && Ready(b)) Send(b, "Update");
            foreach (var call in invokes.ToList())
                if (Due(call.due))
                {
                    invokes.Remove(call);
                    if (!call.owner.destroyed) Send(call.owner, call.method);
                }
            foreach (var r in routines.ToList())
                if (!r.done && r.frame < frame && Due(r.due)) Step(r);
            foreach (var b in Running()) if (b.started && Ready(b)) Send(b, "LateUpdate");
            Input.down.Clear();
            Input.up.Clear();
            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                Load(index);
            }
        }

        public static void Key(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
            Frame();
            Input.held.Remove(key);
            Input.up.Add(key);
            Frame();
        }

        // The two objects touch: both sides get the message, as the physics engine sends it.
        public static void Enter(GameObject a, GameObject b) => Frame(() =>
        {
            contacts.Add((a, b));
            Touch(a, b, "OnTriggerEnter");
        });

        public static void Exit(GameObject a, GameObject b) => Frame(() =>
        {
            contacts.RemoveAll(c => c == (a, b));
            Touch(a, b, "OnTriggerExit");
        });

        public static void Hit(GameObject a, GameObject b) => Frame(() =>
        {
            SendAll(a, "OnCollisionEnter", new Collision { gameObject = b });
            SendAll(b, "OnCollisionEnter", new Collision { gameObject = a });
        });

        static void Touch(GameObject a, GameObject b, string message)
        {
            SendAll(a, message, b.GetComponent<Collider>());
            SendAll(b, message, a.GetComponent<Collider>());
        }

        static void SendAll(GameObject go, string message, object arg)
        {
            foreach (var b in go.GetComponents<MonoBehaviour>()) Send(b, message, arg);
        }

        static List<MonoBehaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static bool Ready(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
        static bool Due(double due) => time >= due - 1e-6;

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (body != null) Step(new Routine { owner = owner, body = body, name = name });
        }

        // Runs the coroutine up to its next yield: null waits a frame, WaitForSeconds scaled time.
        static void Step(Routine r)
        {
            bool more = false;
            try
            {
                // A coroutine goes on after its object is deactivated in this stub. Unity stops a
                // script's coroutines when its GameObject is deactivated.
                more = !r.owner.destroyed && r.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " in " + r.owner.GetType().Name + " coroutine");
            }
            routines.Remove(r);
            r.done = !more;
            if (!more) return;
            r.frame = frame;
            // In this stub any yield other than WaitForSeconds resumes after one frame, including
            // a yielded coroutine. Unity waits for a yielded coroutine to finish.
            r.due = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (var r in routines.Where(r => r.owner == owner && r.name == name).ToList())
            {
                r.done = true;
                routines.Remove(r);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float seconds) =>
            invokes.Add((owner, method, time + seconds));
    }
}
