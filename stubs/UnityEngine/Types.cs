// A plain stand-in for the Unity engine, not Unity: the small types that the two scripts use,
// written from their calls.
namespace UnityEngine
{
    public class Collider : Component { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        /// <summary>There is no sound device: the clip is recorded in Engine.Played.</summary>
        public void Play() => Engine.Played.Add(clip);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        /// <summary>Ends after this much scaled time, so it stays pending while time is stopped.</summary>
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)System.Math.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public enum KeyCode { A, D, Escape }

    public static class Input
    {
        /// <summary>True only in the frame in which the key is pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => System.Array.IndexOf(Engine.Keys, key) >= 0;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}
