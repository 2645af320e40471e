// Stand-in for the Unity engine's Camera, Screen, Time and Input: plain own code, not the engine.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        // Orthographic: screen pixels map to world units around the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * halfWidth, c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float smoothDeltaTime => deltaTime;
        public static float time { get; private set; }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }
    }

    public static class Input
    {
        static bool tapped, down;

        /// <summary>Host call: a tap on the screen, seen by GetMouseButtonDown(0) during the next frame.</summary>
        public static void Tap() => tapped = true;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        internal static void BeginFrame() { down = tapped; tapped = false; }
        internal static void Clear() => tapped = down = false;
    }
}

// GameOverLava names this namespace in a using only.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
