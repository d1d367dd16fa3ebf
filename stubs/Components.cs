// Stand-in for the Unity engine (not Unity itself): the built-in components, resources, scenes
// and the UI, written from the game's calls. It draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box of size centred on its object.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        /// <summary>Host: objects on these layers never touch.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        internal static bool Ignores(int layer1, int layer2) => ignored.Contains((layer1, layer2));
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
        public bool flipX;
        public bool flipY;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>Host: a clip's event: once the flag turns true, the method is sent to the object after some seconds.</summary>
        public List<(string flag, float seconds, string method)> events = new List<(string, float, string)>();

        public void SetBool(string name, bool value)
        {
            if (value && !GetBool(name))
                foreach (var clipEvent in events.Where(e => e.flag == name))
                    Engine.After(this, clipEvent.seconds, () => Engine.Send(gameObject, clipEvent.method));
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    /// <summary>An orthographic camera: orthographicSize is half the height it shows.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1800;
        public int pixelHeight = 1000;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unitsPerPixel,
                centre.y + (position.y - pixelHeight / 2f) * unitsPerPixel, centre.z + position.z);
        }
    }

    /// <summary>Draws nothing: there is no renderer.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    /// <summary>The prefabs the host put under a path.</summary>
    public static class Resources
    {
        internal static readonly List<(string path, Object asset)> assets = new List<(string, Object)>();

        /// <summary>Host: puts a prefab under a path such as "Prefabs/Floor1/Tiles/Doors/Door".</summary>
        public static void Add(string path, Object asset) => assets.Add((path, asset));

        public static T Load<T>(string path) where T : Object => assets.Find(a => a.path == path && a.asset is T).asset as T;

        public static T[] LoadAll<T>(string path) where T : Object => assets
            .Where(a => a.path.StartsWith(path + "/") && a.asset is T).Select(a => (T)a.asset).ToArray();
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Additive }

    public struct Scene
    {
        public bool isLoaded { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Host: the scene that build makes, under its name.</summary>
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>Every load adds to what is there; it is done when it returns.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            Engine.LoadScene(scenes[sceneName]);
            return new AsyncOperation { isDone = true };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    /// <summary>Its value stays between 0 and maxValue.</summary>
    public class Slider : Component
    {
        [SerializeField] float current;
        [SerializeField] float max = 1f;

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0f, max);
        }
    }
}
