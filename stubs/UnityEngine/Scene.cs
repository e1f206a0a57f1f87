// Stand-in for the Unity engine's vectors, mouse input, camera, 2D physics and audio, holding
// only what the game's scripts and the console player call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero => new Vector2();
        public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
    }

    public static class Input
    {
        internal static bool mouseDown;
        public static Vector3 mousePosition { get; internal set; }
        // True only in the frame of a click, for the left button.
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();
        // Screen and world points are the same here.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider2D : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // A ray cast with no direction hits the collider whose square holds the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (Collider2D collider in (Collider2D[])Object.FindObjectsOfType(typeof(Collider2D)))
            {
                Vector3 at = collider.gameObject.position;
                if (Math.Abs(origin.x - at.x) <= 0.5f && Math.Abs(origin.y - at.y) <= 0.5f)
                    return new RaycastHit2D { collider = collider };
            }
            return new RaycastHit2D();
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => Set(true);
        public void Stop() => Set(false);

        void Set(bool playing)
        {
            if (isPlaying != playing) Console.WriteLine($"{gameObject.name} {(playing ? "plays" : "stops")}");
            isPlaying = playing;
        }
    }
}
