// Stand-in for the Unity engine (not the engine): physics queries, rendering, sound, GUI, input and prefs, reduced to
// what the game calls. Nothing is simulated, drawn or heard: the host side (Host.cs) reads what was asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        // The nearest enabled box the ray enters within maxDistance; a box holding the origin is left out. A ray along a
        // face gives NaN, which Math.Max and Math.Min carry through, so it misses.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var ray = new Ray(origin, direction);
            foreach (var gameObject in Host.objects)
                foreach (var component in gameObject.components)
                {
                    // Only box colliders count, each as an axis-aligned box at its object's
                    // position with its size unscaled; Unity tests every collider type in its
                    // rotated, scaled shape and applies layer masks.
                    if (!(component is BoxCollider box) || !box.enabled) continue;
                    float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                    for (int i = 0; i < 3; i++)
                    {
                        float low = (box.transform.position[i] - box.size[i] / 2 - origin[i]) / ray.direction[i];
                        float high = (box.transform.position[i] + box.size[i] / 2 - origin[i]) / ray.direction[i];
                        enter = Math.Max(enter, Math.Min(low, high));
                        exit = Math.Min(exit, Math.Max(low, high));
                    }
                    if (enter > 0 && enter <= exit && enter <= maxDistance && (hitInfo.collider == null || enter < hitInfo.distance))
                        hitInfo = new RaycastHit { collider = box, distance = enter };
                }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        /// <summary>
        /// Velocity changes at once by force / mass * fixedDeltaTime and nothing then moves the
        /// body, while Unity gathers the force and applies it in its next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class FixedJoint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Host.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>();
        // No projection: every screen point gives the ray through the centre of the view.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain array, so writing an element changes this renderer, and material returns that
        /// first element itself; Unity's getters return a copy of the array and an instance of the
        /// first material.
        /// </summary>
        public Material[] materials;
        public Material material => materials[0];
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        /// <summary>
        /// Any name yields a shader here, where Unity returns null for an unknown one.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out var shader)) shaders[name] = shader = new Shader { name = name };
            return shader;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white;
        public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add(image);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool lockCursor, showCursor = true;
    }

    public static class Time
    {
        public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f, timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public class Animation : Behaviour
    {
        // Clip lengths in seconds, given by the scene.
        public readonly Dictionary<string, float> clips = new Dictionary<string, float>();
        string playing;
        float end;

        public void Play(string animation)
        {
            playing = animation;
            end = Time.time + clips.GetValueOrDefault(animation);
        }

        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public bool isPlaying => Time.time < end;
        public bool IsPlaying(string name) => playing == name && isPlaying;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Host.played.Add(clip);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) ? (int)value : 0;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static float GetFloat(string key, float defaultValue) => prefs.TryGetValue(key, out var value) ? (float)value : defaultValue;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static void LoadLevel(string name) => Host.pending = name;
        public static void Quit() => Host.quit = true;
        public static void OpenURL(string url) => Host.url = url;
    }

    public enum KeyCode { None, Space, Escape, W, A, S, D, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, Mouse0, Mouse1, Mouse2 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => GetKey(Key(name));
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKeyUp(string name) => GetKeyUp(Key(name));
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static void ResetInputAxes()
        {
            held.Clear();
            down.Clear();
            up.Clear();
        }
    }
}
