// Stand-in for the Unity engine (not Unity's code): renderers, art assets, camera, audio, animator (no output).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        public string sortingLayerName { get; set; } = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Sprite : Object
    {
        internal Sprite()
        {
        }

        public Bounds bounds { get; internal set; }
    }

    public class Texture : Object
    {
        internal Texture()
        {
        }
    }

    public class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }

    public class Material : Object
    {
        internal Material()
        {
        }

        public Material(Material source)
        {
            if (!ReferenceEquals(source, null))
            {
                objectName = source.objectName;
                mainTexture = source.mainTexture;
            }
        }

        public Texture mainTexture { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }

    public class AudioSource : Behaviour
    {
        readonly List<AudioClip> played = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        // Stand-in only: every clip played through Play or PlayOneShot, in order.
        public IReadOnlyList<AudioClip> Played { get { return played; } }

        public void Play()
        {
            if (clip != null)
            {
                isPlaying = true;
                played.Add(clip);
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
            {
                played.Add(clip);
            }
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class Animator : Behaviour
    {
        internal sealed class EventConfig
        {
            public string boolName;
            public bool value;
            public float delay;
            public string message;
        }

        // Plain lists, so Instantiate gives clones their own copies.
        internal List<string> boolNames = new List<string>();
        internal List<bool> boolValues = new List<bool>();
        internal List<EventConfig> events = new List<EventConfig>();

        public void SetBool(string name, bool value)
        {
            int i = boolNames.IndexOf(name);
            if (i < 0)
            {
                boolNames.Add(name);
                boolValues.Add(value);
            }
            else
            {
                boolValues[i] = value;
            }
            foreach (EventConfig e in events)
            {
                if (e.boolName == name && e.value == value)
                {
                    // An unknown name is added as a new bool here. Unity's Animator only warns
                    // that the parameter does not exist.
                    Engine.animatorEvents.Add(new Engine.AnimatorEventState { animator = this, due = Engine.time + e.delay, message = e.message });
                }
            }
        }

        public bool GetBool(string name)
        {
            int i = boolNames.IndexOf(name);
            return i >= 0 && boolValues[i];
        }
    }

    public class Camera : Behaviour
    {
        // First Camera on an active object tagged MainCamera; made on demand when there is none.
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.components)
                {
                    if (c is Camera cam && !cam.destroyed && cam.enabled && Engine.IsRunning(cam.gameObject) && cam.tag == "MainCamera")
                    {
                        return cam;
                    }
                }
                // Unity returns null when no enabled camera is tagged MainCamera. This stub makes
                // one at z = -10 instead.
                var go = new GameObject("Main Camera");
                go.tag = "MainCamera";
                go.transform.position = new Vector3(0f, 0f, -10f);
                return go.AddComponent<Camera>();
            }
        }

        // Orthographic: one world unit per pixel, the camera's x,y at the screen centre.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(position.x - Screen.width / 2f + c.x, position.y - Screen.height / 2f + c.y, c.z + position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - 0.5f) * Screen.width + c.x, (position.y - 0.5f) * Screen.height + c.y, c.z + position.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here. Unity reports the real window or display size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class GUI
    {
        public static string TextField(Rect position, string text)
        {
            // Draws nothing and returns the text unchanged. In Unity, the returned string carries
            // any edits the user made.
            return text;
        }
    }
}
