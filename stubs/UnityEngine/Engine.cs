// Stand-in for the Unity engine (not Unity itself): the frame loop, time, input held per frame, the
// cursor, scene loading, and the lines it prints for what a player would see or hear.
using System.Collections;
using System.Globalization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side: the build list of scenes, the loaded scene's objects and the frames.</summary>
    public static class Engine
    {
        /// <summary>Build Settings order: each scene's name and the code that builds its objects.</summary>
        public static readonly List<(string name, Action build)> BuildList = new();
        public static bool Quitting;

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour owner, string method, int frame)> invokes = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new();
        internal static int frameCount;
        internal static Scene active;
        static int? asked;
        static bool building;
        static HashSet<(Collider, Collider)> touching = new();

        public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy);

        internal static void Print(string line)
        {
            if (!building)
                Console.WriteLine(line);
        }

        internal static List<T> Live<T>() where T : Component =>
            objects.SelectMany(o => o.components.OfType<T>()).Where(c => c.Live).ToList();

        internal static void Ask(int buildIndex, object scene)
        {
            if (buildIndex >= 0 && buildIndex < BuildList.Count)
                asked = buildIndex;
            else
                Print($"Scene '{scene}' couldn't be loaded: it is not in the build list");
        }

        /// <summary>Carries out a LoadScene that was asked for: the old scene's objects go and the new one is built.</summary>
        public static bool LoadAsked()
        {
            if (asked is not int index)
                return false;
            asked = null;
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            Quitting = false;
            active = new Scene { name = BuildList[index].name, buildIndex = index };
            building = true;
            BuildList[index].build();
            building = false;
            Print($"Scene loaded: {active.name} ({index})");
            return true;
        }

        /// <summary>One frame with these inputs held, and a UI button's method called if one is clicked.</summary>
        public static void Frame(IEnumerable<string> held, string click = null)
        {
            Input.Hold(held);
            var behaviours = Live<MonoBehaviour>();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            if (click != null)
                foreach (var behaviour in behaviours.Where(b => b.Live))
                    behaviour.Send(click);
            foreach (var behaviour in behaviours.Where(b => b.Live))
                behaviour.Send("Update");
            foreach (var c in coroutines.Where(c => c.frame < frameCount && c.owner.gameObject.activeInHierarchy).ToList())
                if (!c.routine.MoveNext())
                    coroutines.Remove(c);
            foreach (var call in invokes.Where(i => i.frame <= frameCount).ToList())
            {
                invokes.Remove(call);
                call.owner.Send(call.method);
            }
            Step();
            foreach (var gone in objects.Where(o => o.destroyed).ToList())
            {
                objects.Remove(gone);
                Print("Destroyed: " + gone.name);
            }
            frameCount++;
            LoadAsked();
        }

        /// <summary>Moves rigidbodies, then tells both objects of each pair of colliders that starts to overlap.</summary>
        static void Step()
        {
            foreach (var body in Live<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;
            var colliders = Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                foreach (var other in colliders.Skip(i + 1))
                {
                    var pair = (colliders[i], other);
                    if (pair.Item1.gameObject == other.gameObject || !Physics.Overlap(other, pair.Item1.transform.position, pair.Item1.Radius))
                        continue;
                    now.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        Contact(pair.Item1, other);
                        Contact(other, pair.Item1);
                    }
                }
            touching = now;
        }

        static void Contact(Collider self, Collider other)
        {
            if (self.isTrigger || other.isTrigger)
                self.gameObject.Send("OnTriggerEnter", other);
            else
                self.gameObject.Send("OnCollisionEnter", new Collision());
        }

        /// <summary>The gizmo pass: every behaviour draws as if selected.</summary>
        public static void DrawGizmos()
        {
            foreach (var behaviour in Live<MonoBehaviour>())
                foreach (var message in new[] { "OnDrawGizmos", "OnDrawGizmosSelected" })
                {
                    Gizmos.color = Color.white;
                    behaviour.Send(message);
                }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Each frame advances a fixed 0.02 seconds here, unlike Unity, where deltaTime is the
        /// measured time of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => (float)(Engine.frameCount * 0.02);
    }

    public enum KeyCode { E, F, LeftShift }

    /// <summary>Keys, buttons and axes by name, as the host says they are held in this frame.</summary>
    public static class Input
    {
        static Dictionary<string, float> held = new(), before = new();

        /// <summary>
        /// The pointer is always at the screen centre (400, 300) in this stub, unlike Unity, which
        /// reports where the mouse is.
        /// </summary>
        public static Vector3 mousePosition => new(400f, 300f, 0f);

        internal static void Hold(IEnumerable<string> tokens)
        {
            before = held;
            held = new();
            foreach (var token in tokens.Select(t => t.Split('=')))
                held[token[0].Trim()] = token.Length > 1 ? float.Parse(token[1], CultureInfo.InvariantCulture) : 1f;
        }

        static bool Down(string name) => held.ContainsKey(name) && !before.ContainsKey(name);

        public static bool GetKey(KeyCode key) => held.ContainsKey(key.ToString());
        public static bool GetKeyDown(KeyCode key) => Down(key.ToString());
        public static bool GetButton(string buttonName) => held.ContainsKey(buttonName);
        public static bool GetButtonDown(string buttonName) => Down(buttonName);
        public static bool GetMouseButtonDown(int button) => Down("Mouse" + button);
        /// <summary>
        /// An axis is exactly the value given on the input line, or 0 for any name not held. Unity
        /// smooths keyboard axes and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => held.GetValueOrDefault(axisName);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        static bool shown = true;
        static CursorLockMode mode;

        public static bool visible { get => shown; set => Change(ref shown, value, "visible"); }
        public static CursorLockMode lockState { get => mode; set => Change(ref mode, value, "lock"); }

        static void Change<T>(ref T state, T value, string what)
        {
            if (!Equals(state, value))
                Engine.Print($"Cursor {what}: {value}");
            state = value;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only a flag is set here, which ends the input loop, while Unity closes the player.
            Engine.Print("Application.Quit");
            Engine.Quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
        public static void LogError(object message) => Engine.Print("ERROR: " + message);
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        /// <summary>
        /// Gizmos print a line here instead of drawing in the scene view as Unity does.
        /// </summary>
        public static void DrawRay(Vector3 from, Vector3 direction) => Engine.Print($"Gizmo ray {color} from {from} along {direction}");
        public static void DrawWireSphere(Vector3 center, float radius) => Engine.Print($"Gizmo wire sphere {color} at {center} radius {radius}");
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.active;

        /// <summary>The load is carried out at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.Ask(sceneBuildIndex, sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.Ask(Engine.BuildList.FindIndex(s => s.name == sceneName), sceneName);
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                shown = value;
                Engine.Print($"Text {name}: {value}");
            }
        }

        public void SetText(string sourceText) => text = sourceText;
    }
}
