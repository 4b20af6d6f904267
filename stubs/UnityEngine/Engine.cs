// A plain stand-in for the Unity engine: scenes, and the frames that run them.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        // The build settings: each scene's name, with the host's code that creates its objects.
        public static readonly List<(string name, Action create)> scenesInBuild = new();

        internal static string loading;
        internal static Scene active;

        public static int sceneCountInBuildSettings => scenesInBuild.Count;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => loading = sceneName;
    }
}

namespace UnityEngine
{
    // The engine's running part: the host calls Frame once a frame.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, double at)> coroutines = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();
        static int frame;
        static double time;

        public static void Frame()
        {
            if (SceneManager.loading != null) LoadScene();
            frame++;
            time += Time.deltaTime;

            var behaviours = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => b.isActiveAndEnabled && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.isActiveAndEnabled)) Send(behaviour, "Update");

            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.gameObject.destroyed && (coroutine.frame == frame || time < coroutine.at)) continue;
                coroutines.Remove(coroutine);
                Resume(coroutine.owner, coroutine.routine);
            }

            Contacts();
            Input.pressed = KeyCode.None;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.gameObject.destroyed || !routine.MoveNext()) return;
            var wait = routine.Current as WaitForSeconds;
            coroutines.Add((owner, routine, frame, time + (wait?.seconds ?? 0f)));
        }

        internal static void Stop(IEnumerator routine) => coroutines.RemoveAll(c => c.routine == routine);

        internal static IEnumerable<Collider2D> Colliders() =>
            objects.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.isActiveAndEnabled);

        // Destroys the active scene's objects but those kept, then creates the new scene's and wakes them.
        static void LoadScene()
        {
            string name = SceneManager.loading;
            SceneManager.loading = null;
            foreach (var gone in objects.Where(g => !g.kept)) gone.destroyed = true;
            objects.RemoveAll(g => g.destroyed);

            SceneManager.active = new Scene(name);
            int first = objects.Count;
            SceneManager.scenesInBuild.Single(s => s.name == name).create();
            // Awake goes to every new component, including ones on inactive objects, unlike Unity,
            // which sends Awake only once the object is active.
            foreach (var component in objects.Skip(first).SelectMany(g => g.components).ToList()) Send(component, "Awake");
        }

        // Two colliders that begin to overlap get a trigger or collision message on both objects' behaviours.
        static void Contacts()
        {
            var colliders = Colliders().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Reaches(colliders[j].transform.position, Collider2D.radius)) now.Add((colliders[i], colliders[j]));

            foreach (var (a, b) in now.Except(touching))
            {
                Touch(a, b);
                Touch(b, a);
            }
            touching = now;
        }

        static void Touch(Collider2D self, Collider2D other)
        {
            foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>())
            {
                if (self.isTrigger || other.isTrigger) Send(behaviour, "OnTriggerEnter2D", other);
                else Send(behaviour, "OnCollisionEnter2D", new Collision2D { collider = other });
            }
        }

        static void Send(object target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
    }
}
