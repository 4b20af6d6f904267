// A plain stand-in for the Unity engine: objects, components and transforms.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class Header : Attribute { public Header(string header) { } }

    public class Object
    {
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        internal bool destroyed;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// A component passed here throws InvalidCastException in this stub, unlike Unity, which
        /// keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string name, tag;
        public int layer;
        public Transform transform { get; }
        public SceneManagement.Scene scene { get; } = SceneManagement.SceneManager.GetActiveScene();
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool activeSelf = true, kept;
        internal readonly List<Component> components = new();

        public GameObject(string name, string tag = "Untagged", int layer = 0)
        {
            this.name = name;
            this.tag = tag;
            this.layer = layer;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.CompareTag(tag));

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // As Unity's serializer does, a serialized List<> field of a new component starts as an empty list.
        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent here, unlike Unity, where AddComponent calls Awake at once; only
            // components created during a scene load get Awake from Engine.
            var component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.FieldType.IsGenericType
                    && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // The object itself first, then its active children, depth first.
        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (Transform child in transform)
                if (found == null && child.gameObject.activeInHierarchy) found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
            return new Coroutine(routine);
        }

        public void StopCoroutine(Coroutine coroutine) => Engine.Stop(coroutine.routine);
    }

    public class Coroutine
    {
        internal readonly IEnumerator routine;
        internal Coroutine(IEnumerator routine) => this.routine = routine;
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPosition;
        Transform parentTransform;
        readonly List<Transform> children = new();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }
}
