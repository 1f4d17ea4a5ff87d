// Stand-in for the Unity engine's rendering, sound, physics, input and resources, kept plain:
// sound and animation print what they play, raycasts hit quads, input is fed by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first camera on an active object, whereas Unity's Camera.main looks for an
        /// enabled camera tagged "MainCamera".
        /// </summary>
        public static Camera main => GameObject.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Orthographic: the point moves the camera's position along its own x and y axes.</summary>
        public Ray ScreenPointToRay(Vector3 pos) =>
            new Ray(transform.position + transform.rotation * new Vector3(pos.x, pos.y, 0), transform.rotation * Vector3.forward);
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Always returns true here, while Unity returns false when the ray misses the rectangle's
        /// plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = screenPoint;
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(screenPoint);
                Vector3 normal = rect.rotation * Vector3.forward;
                world = ray.origin + ray.direction * (Vector3.Dot(rect.position - ray.origin, normal) / Vector3.Dot(ray.direction, normal));
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        // Coordinates outside the texture repeat, as in Unity's default wrap mode.
        int Index(int x, int y) => (y % height + height) % height * width + (x % width + width) % width;
        public Color GetPixel(int x, int y) => pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;
        /// <summary>
        /// An empty body: Unity uploads the pixels to the GPU here, but in this stub GetPixel reads
        /// the array either way.
        /// </summary>
        public void Apply() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetTexture(string name, Texture texture) => textures[name] = texture;
        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public Material material { get => sharedMaterial ??= new Material(); set => sharedMaterial = value; }
    }

    public class LineRenderer : Component
    {
        public readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{name} plays {clip.name}");
        public void Stop() => Console.WriteLine($"{name} stops");
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string trigger) => Console.WriteLine($"{name} animates {trigger}");
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>The unit quad of Unity's Quad primitive, in its object's local XY plane.</summary>
    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector2 textureCoord;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

        /// <summary>
        /// Only MeshCollider objects are tested, each as a flat quad, while Unity's raycast also
        /// hits other kinds of collider.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            direction = direction.normalized;
            float nearest = maxDistance;
            foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy))
            {
                MeshCollider quad = g.GetComponent<MeshCollider>();
                if (quad == null) continue;
                Vector3 from = g.transform.InverseTransformPoint(origin), step = g.transform.InverseTransformPoint(origin + direction) - from;
                float distance = -from.z / step.z;
                Vector3 p = from + step * distance;
                if (!(distance >= 0 && distance <= nearest && Math.Abs(p.x) <= 0.5f && Math.Abs(p.y) <= 0.5f)) continue;
                nearest = distance;
                hit = new RaycastHit { point = origin + direction * distance, textureCoord = new Vector2(p.x + 0.5f, p.y + 0.5f), collider = quad };
            }
            return hit.collider != null;
        }
    }

    public enum KeyCode { LeftShift }

    /// <summary>Fed by the host: keys by name ("space", "a", "leftshift", "mouse0"), the pointer in screen points.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLower());
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetMouseButton(int button) => held.Contains("mouse" + button);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/NAME.txt beside the program.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Only text files are found: for any T other than TextAsset this returns null, while
            // Unity loads other asset types.
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } as T : null;
        }
    }
}
