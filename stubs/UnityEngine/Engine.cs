// Stand-in for the Unity engine, which can't be had here: the objects and components that the game
// uses, the frame loop with its plain physics, images that are never drawn, and the typed commands
// that stand for the keyboard, mouse and screen.
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine;

public class Object
{
    public string name;
    public HideFlags hideFlags;

    /// <summary>
    /// In this stub, only a destroyed GameObject is removed at the end of the frame; a destroyed
    /// component stays attached, unlike in Unity.
    /// </summary>
    public static void Destroy(Object obj) => Engine.doomed.Add(obj);
    public static void DestroyImmediate(Object obj) => Engine.objects.Remove(obj as GameObject);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        // No Awake or OnEnable runs here. Unity calls them while adding; this stub calls nothing
        // until Start in the next frame.
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;

    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    public static void print(object message) => Console.WriteLine(message);
}

public class Transform : Component
{
    public Vector3 position, eulerAngles;

    /// <summary>
    /// Only axis.y is used, so this always turns about a vertical line through the point. Unity
    /// rotates about any axis.
    /// </summary>
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        float turn = angle * axis.y, cos = MathF.Cos(turn * Mathf.Deg2Rad), sin = MathF.Sin(turn * Mathf.Deg2Rad);
        Vector3 d = position - point;
        position = point + new Vector3(d.x * cos + d.z * sin, d.y, d.z * cos - d.x * sin);
        eulerAngles.y = ((eulerAngles.y + turn) % 360 + 360) % 360;
    }
}

public enum ForceMode { VelocityChange }

public class Rigidbody : Component
{
    public Vector3 velocity;
    internal HashSet<Collider> touching = new HashSet<Collider>();

    public Vector3 position { get => transform.position; set => transform.position = value; }
    public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
}

public class Collider : Component
{
    public Vector3 size = new Vector3(1, 1, 1);

    /// <summary>
    /// Every collider here is an axis-aligned box sized by size, whatever the object's shape.
    /// </summary>
    internal bool Touches(Collider other)
    {
        Vector3 d = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
        return Math.Abs(d.x) <= reach.x && Math.Abs(d.y) <= reach.y && Math.Abs(d.z) <= reach.z;
    }
}

public class Collision
{
    public Collider collider;
    public GameObject gameObject => collider.gameObject;
}

public class AudioSource : Behaviour
{
    public float volume = 1;

    /// <summary>
    /// Prints a line instead of playing sound.
    /// </summary>
    public void Play() => Console.WriteLine($"{gameObject.name} plays at volume {volume}");
}

public class Camera : Behaviour
{
    internal static Camera current;
    internal List<Material> blitted = new List<Material>();
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector4
{
    public float x, y, z, w;

    public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180;

    public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
    public static float Floor(float f) => MathF.Floor(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public enum HideFlags { None, DontSave }

public class Mesh : Object
{
    public Vector3[] vertices;
    public int[] triangles;
    public Vector2[] uv, uv2;
}

public class Shader : Object { }

public class RenderTexture : Object { }

public class Material : Object
{
    internal Dictionary<string, string> properties = new Dictionary<string, string>();

    public Material(Shader shader) { }
    public void SetFloat(string name, float value) => properties[name] = value.ToString("F3");
    public void SetVector(string name, Vector4 value) => properties[name] = value.ToString();
}

public static class Graphics
{
    /// <summary>
    /// Records the material on the current camera and draws nothing.
    /// </summary>
    public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => Camera.current.blitted.Add(mat);
}

public class ExecuteInEditMode : Attribute { }

public class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName) { }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static void Quit() => Engine.quit = true;
}

public static class Input
{
    /// <summary>
    /// Only one key counts as held, the one named by the last key command. Unity tracks every key.
    /// </summary>
    public static bool GetKey(string name) => Engine.held == name;
}

public static class Time
{
    /// <summary>
    /// Fixed step: every frame advances 0.02 seconds, and FixedUpdate and Update each run once per
    /// frame, unlike Unity's variable frame time.
    /// </summary>
    public const float deltaTime = 0.02f;
    public static float time, timeScale = 1;
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

/// <summary>Settings kept in PlayerPrefs.txt in the working folder, a "key=value" line each.</summary>
public static class PlayerPrefs
{
    static Dictionary<string, float> Read() => File.Exists("PlayerPrefs.txt")
        ? File.ReadAllLines("PlayerPrefs.txt").Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1]))
        : new Dictionary<string, float>();

    public static bool HasKey(string key) => Read().ContainsKey(key);
    public static float GetFloat(string key) => Read().GetValueOrDefault(key);

    public static void SetFloat(string key, float value)
    {
        var prefs = Read();
        prefs[key] = value;
        File.WriteAllLines("PlayerPrefs.txt", prefs.Select(p => p.Key + "=" + p.Value));
    }
}

/// <summary>The frame loop and the typed commands.</summary>
public static class Engine
{
    public static Action[] scenes;
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Object> doomed = new List<Object>();
    internal static int scene, pending = -1;
    internal static bool quit;
    internal static string held;
    static List<(IEnumerator routine, float until)> waiting = new List<(IEnumerator, float)>();

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    static List<Component> Components() => objects.SelectMany(o => o.components).ToList();

    static void Send(Component component, string message, params object[] args)
    {
        if (!(component is Behaviour { enabled: false }))
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
    }

    static void Frame()
    {
        if (pending >= 0)
        {
            objects.Clear();
            waiting.Clear();
            scene = pending;
            pending = -1;
            scenes[scene]();
        }
        Time.time += Time.deltaTime * Time.timeScale;
        foreach (var c in Components().Where(c => !c.started && !(c is Behaviour { enabled: false })))
        {
            c.started = true;
            Send(c, "Start");
        }
        Components().ForEach(c => Send(c, "FixedUpdate"));
        Components().OfType<Rigidbody>().ToList().ForEach(Move);
        Components().ForEach(c => Send(c, "Update"));
        foreach (var w in waiting.ToList().Where(w => Time.time >= w.until - 0.001f))
        {
            waiting.Remove(w);
            Resume(w.routine);
        }
        foreach (var camera in Components().OfType<Camera>().Where(c => c.enabled))
        {
            Camera.current = camera;
            camera.blitted.Clear();
            var source = new RenderTexture();
            foreach (var c in camera.gameObject.components)
            {
                var destination = new RenderTexture();
                Send(c, "OnRenderImage", source, destination);
                source = destination;
            }
        }
        objects.RemoveAll(doomed.Contains);
        doomed.Clear();
    }

    static void Move(Rigidbody body)
    {
        // Bodies only land on top of colliders; side contacts raise OnCollisionEnter but do not
        // block motion, unlike Unity physics.
        body.velocity.y -= 9.81f * Time.deltaTime;
        body.position += body.velocity * Time.deltaTime;
        var own = body.GetComponent<Collider>();
        var touching = Components().OfType<Collider>().Where(c => own != null && c != own && own.Touches(c)).ToHashSet();
        foreach (var other in touching)
        {
            float top = other.transform.position.y + other.size.y / 2;
            if (body.velocity.y < 0 && body.position.y > top)
            {
                body.transform.position.y = top + own.size.y / 2;
                body.velocity.y = 0;
            }
            if (!body.touching.Contains(other))
                body.gameObject.components.ToList().ForEach(c => Send(c, "OnCollisionEnter", new Collision { collider = other }));
        }
        body.touching = touching;
    }

    static void Frames(float seconds)
    {
        for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0 && !quit; i--) Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene " + scene);
        foreach (var o in objects)
            foreach (var c in o.components)
            {
                if (c is Text text) Console.WriteLine($"{o.name}: {text.text}");
                if (c is Slider slider) Console.WriteLine($"{o.name}: {slider.value}");
                if (c is Rigidbody || c is Camera) Console.WriteLine($"{o.name} at {o.transform.position} turned {o.transform.eulerAngles.y}");
                foreach (var material in (c as Camera)?.blitted ?? new List<Material>())
                    Console.WriteLine(string.Join(" ", material.properties.Select(p => p.Key + "=" + p.Value)));
            }
    }

    /// <summary>Runs the scene that is loading, then a command a line: key NAME [SECONDS], click METHOD, slide NAME VALUE, wait SECONDS.</summary>
    public static void Run(TextReader input)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        quit = false;
        Frame();
        Show();
        for (string line; !quit && (line = input.ReadLine()) != null;)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "", "" }).ToArray();
            float.TryParse(w[0] == "wait" ? w[1] : w[2], out float value);
            var target = Components().FirstOrDefault(c => w[0] == "click" && c.GetType().GetMethod(w[1], Type.EmptyTypes) != null);
            var slider = objects.FirstOrDefault(o => w[0] == "slide" && o.name == w[1])?.GetComponent<Slider>();
            if (w[0] == "key") held = w[1];
            if (w[0] is "key" or "wait") Frames(value);
            else if (target != null) target.GetType().GetMethod(w[1], Type.EmptyTypes).Invoke(target, null);
            else if (slider != null) slider.value = value;
            else
            {
                Console.WriteLine(w[0] is "click" or "slide" ? $"scene {scene} has no {w[1]}" : "unknown command: " + line);
                continue;
            }
            held = null;
            if (pending >= 0) Frame();
            if (!quit) Show();
        }
    }
}
