// A plain stand-in for the Unity engine: 2D colliders, contacts and the rendering components.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    // A plain shape of one cell: a circle of radius 0.5 around the object.
    public class Collider2D : Behaviour
    {
        public const float radius = 0.5f;
        public bool isTrigger;

        internal bool Reaches(Vector3 point, float distance) => isActiveAndEnabled && Vector3.Distance(transform.position, point) < radius + distance;
    }

    public class Collision2D
    {
        public GameObject gameObject => collider.gameObject;
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector3 point, float radius, LayerMask layerMask) =>
            Engine.Colliders().FirstOrDefault(c => (layerMask.value & (1 << c.gameObject.layer)) != 0 && c.Reaches(point, radius));
    }

    /// <summary>
    /// An empty body: nothing is simulated, unlike Unity's Rigidbody2D.
    /// </summary>
    public class Rigidbody2D : Component { }
    public class Sprite : Object { }
    public class LineRenderer : Component { }

    public class SpriteRenderer : Component
    {
        public bool flipX;
        public Vector2 size;
    }

    public class Animator : Behaviour
    {
        // The states played, in order, so that the host can see what plays.
        public readonly List<string> played = new();

        public void Play(string stateName) => played.Add(stateName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
