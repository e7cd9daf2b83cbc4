// Stand-in for the Unity engine (not Unity itself): objects, components, transforms and behaviours,
// with only what the scripts in src/ call and what the host needs to build a scene.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The object is only flagged here and is removed at the end of the frame. Unlike Unity,
        /// this stub sends no OnDestroy and takes only GameObjects.
        /// </summary>
        public static void Destroy(GameObject obj) => obj.destroyed = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            // The copy skips the Transform and copies each component's fields as they are,
            // including object references and the started flag. A clone of a started behaviour
            // therefore never gets Start. Unity clones the whole hierarchy, copies children and
            // points references within it at the copy.
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Print("Created: " + copy.name);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool destroyed;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value != activeSelf)
                Engine.Print((value ? "Shown: " : "Hidden: ") + name);
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (var required in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(required.requiredType.IsInstanceOfType))
                    AddComponent(required.requiredType);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Sends a message to the enabled behaviours of this object.</summary>
        internal void Send(string method, object argument)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => b.Live).ToList())
                behaviour.Send(method, argument);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal bool Live => gameObject.activeInHierarchy && !(this is Behaviour { enabled: false }) && !(this is Collider { enabled: false });

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => InChildren<T>(transform);

        static T InChildren<T>(Transform t) where T : Component =>
            !t.gameObject.activeInHierarchy ? null : t.GetComponent<T>() ?? t.children.Select(InChildren<T>).FirstOrDefault(c => c != null);

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new();

        /// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (worldPosition, worldRotation) = (position, rotation);
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                (position, rotation) = (worldPosition, worldRotation);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.frameCount + (int)Math.Round(time / Time.deltaTime)));

        /// <summary>Runs the routine to its first yield; the frame loop resumes it from the next frame on.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever the routine yields, it resumes on the next frame. Unlike Unity, a
            // WaitForSeconds waits only one frame here, and no Coroutine is returned.
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine, Engine.frameCount));
        }

        /// <summary>Calls a Unity message by name, at any access level; an exception is logged, as Unity does.</summary>
        internal void Send(string method, object argument = null)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                found?.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Engine.Print("ERROR: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type requiredType;

        public RequireComponent(Type requiredType) => this.requiredType = requiredType;
    }
}
