// A plain stand-in for the Unity engine: vectors, time, logging and input.
namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        // Returns the target itself once it is within reach.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta) return target;
            var d = target - current;
            float k = maxDistanceDelta / distance;
            return new(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at 0.02, while Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { None, K }

    // The host sets the held axes and the key pressed in the coming frame.
    public static class Input
    {
        public static float horizontal, vertical;
        public static KeyCode pressed;

        /// <summary>
        /// An unknown axis name gives 0 here, while Unity throws an ArgumentException.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
        public static bool GetKeyDown(KeyCode key) => key == pressed;
    }
}
