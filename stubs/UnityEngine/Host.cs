// Stand-in for the Unity engine (not Unity's code): the host's controls for driving the game from code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Not Unity API. The host (example program, tests) builds scenes in code and steps frames:
    //   Reset()            destroy every object (kept ones too) and prefab; clear scenes, resources, pending load,
    //                      input, Log, Errors, HasQuit, OpenedUrl; time 0, timeScale 1; AudioListener.pause false;
    //                      Random seeded with 0; PlayerPrefs emptied then re-read from the file.
    //   Seed(seed)         re-seeds UnityEngine.Random.
    //   RegisterScene      adds a named scene builder; the index is the order of registration (0 first).
    //   LoadScene(name)    loads at once, as a LoadLevel that completes now.
    //   Build(build)       runs build with Awake deferred until it returns (scene builders always run in one).
    //   AddResource        makes an asset loadable by Resources.Load under that exact path.
    //   Blank<T>(name)     a blank Sprite, AudioClip, Material or Texture2D with that name.
    //   MakePrefab(name)   an asset GameObject outside the scene; objects parented under it join the asset.
    //   Step(dt)           one frame: time, input, Start, FixedUpdate, 2D contacts, Update, Invokes,
    //                      coroutines, OnGUI, Animator events, then pending Destroys and a pending scene load.
    //   Run(seconds, dt)   steps frames until that much unscaled time has passed.
    //   Tap(screenPoint)   moves the mouse there; the next Step has Fire1 down and sends OnMouseDown to the
    //                      object whose collider is under the point (the newest one if several).
    //   AnimatorEvent      when the animator's bool is set to value, sends message to its object after delay
    //                      (scaled time); stands in for animation events, copied to clones by Instantiate.
    //   Log, Errors        Debug.Log lines; exceptions and errors from script callbacks.
    //   HasQuit, OpenedUrl set by Application.Quit and Application.OpenURL.
    public static class Host
    {
        public static void Reset()
        {
            Engine.Clear();
            Resources.Clear();
            AudioListener.pause = false;
            Random.rng = new System.Random(0);
            PlayerPrefs.Reload();
        }

        public static void Seed(int seed)
        {
            Random.rng = new System.Random(seed);
        }

        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        public static void LoadScene(string name)
        {
            Engine.LoadNow(name);
        }

        public static void Build(Action build)
        {
            Engine.buildDepth++;
            try
            {
                build();
            }
            finally
            {
                Engine.buildDepth--;
                if (Engine.buildDepth == 0)
                {
                    Engine.FlushDeferredAwake();
                }
            }
        }

        public static void AddResource(string path, Object asset)
        {
            Engine.resources[path] = asset;
        }

        public static T Blank<T>(string name) where T : Object
        {
            if (typeof(GameObject).IsAssignableFrom(typeof(T)) || typeof(Component).IsAssignableFrom(typeof(T)))
            {
                throw new ArgumentException("Blank makes art objects only, not " + typeof(T).Name + ".");
            }
            var blank = (T)Activator.CreateInstance(typeof(T), true);
            blank.name = name;
            return blank;
        }

        public static GameObject MakePrefab(string name)
        {
            var prefab = new GameObject(name);
            prefab.isAsset = true;
            return prefab;
        }

        public static void Step(float dt = 1f / 60f)
        {
            Engine.Step(dt);
        }

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Engine.Step(dt);
            }
        }

        public static void Tap(Vector3 screenPoint)
        {
            Engine.mouse = screenPoint;
            Engine.tapPending = true;
        }

        public static void AnimatorEvent(Animator animator, string boolName, bool value, float delay, string message)
        {
            animator.events.Add(new Animator.EventConfig { boolName = boolName, value = value, delay = delay, message = message });
        }

        public static IReadOnlyList<string> Log { get { return Engine.log; } }
        public static IReadOnlyList<string> Errors { get { return Engine.errors; } }
        public static bool HasQuit { get { return Engine.hasQuit; } }
        public static string OpenedUrl { get { return Engine.openedUrl; } }
    }
}
