// Stand-in for the engine's host side, which the scripts never see: the scene's objects, the player loop, the
// keyboard and mouse, the registered levels, and what a frame drew, played, quit or opened.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static readonly List<Texture> drawn = new List<Texture>();
        public static readonly List<AudioClip> played = new List<AudioClip>();
        public static bool quit;
        public static string url;
        internal static string pending;
        internal static readonly List<(float time, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)>();

        public static void Press(KeyCode key)
        {
            if (Input.held.Add(key)) Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key)) Input.up.Add(key);
        }

        // One frame of one fixed step; what is pressed or released before it is Down or Up for it alone.
        public static void Frame()
        {
            Time.time += Time.fixedDeltaTime;
            Each(script => { if (!script.started) { script.started = true; script.Call("Start"); } });
            Each(script => script.Call("FixedUpdate"));
            Each(script => script.Call("Update"));
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (Alive(due.script)) due.script.Call(due.method);
            }
            drawn.Clear();
            Each(script => script.Call("OnGUI"));
            Input.down.Clear();
            Input.up.Clear();
            if (pending != null) Load(pending);
        }

        // The live objects go and the level registered under that name is built.
        public static void Load(string level)
        {
            pending = null;
            objects.Clear();
            invokes.Clear();
            Application.loadedLevelName = level;
            levels[level]();
        }

        static bool Alive(MonoBehaviour script) => objects.Contains(script.gameObject) && script.gameObject.components.Contains(script);

        static void Each(Action<MonoBehaviour> call)
        {
            foreach (var script in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (Alive(script)) call(script);
        }

        internal static Type Type(string name) => typeof(Host).Assembly.GetType("UnityEngine." + name)
            ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(t => t != null);
    }
}
