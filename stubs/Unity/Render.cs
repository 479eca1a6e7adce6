// A plain stand-in for Unity's camera, rendering state, physics and audio. Nothing is drawn or
// heard: each keeps the state the scripts read, in game time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        float Tan => Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        float Aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Tan) + 1) / 2 * Screen.height, l.z);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            var d = new Vector3((2 * position.x / Screen.width - 1) * Tan * Aspect, (2 * position.y / Screen.height - 1) * Tan, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
        internal bool Sees(Vector3 position)
        {
            var s = WorldToScreenPoint(position);
            return s.z > 0.3f && s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name + " (Instance)"; color = source.color; }
    }

    public class Renderer : Component
    {
        Material shared;
        bool instanced;
        internal bool visible;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get => shared; set { shared = value; instanced = false; } }
        // Reading material gives this renderer its own copy of the material.
        public Material material
        {
            get { if (!instanced && shared != null) { shared = new Material(shared); instanced = true; } return shared; }
            set => sharedMaterial = value;
        }
        internal override void ResetCopy() { instanced = false; visible = false; }
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public int positionCount
        {
            get => points.Count;
            set { while (points.Count > value) points.RemoveAt(points.Count - 1); while (points.Count < value) points.Add(Vector3.zero); }
        }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public class Light : Behaviour
    {
        public float spotAngle = 30;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;
        float startTime = -1;
        // Plays from its start when it wakes, as a system that plays on awake.
        internal override void OnAwake() => Play();
        public void Play() => startTime = Time.time;
        /// <summary>
        /// Here isPlaying ends as soon as duration has passed. In Unity a looping system, the
        /// default, keeps playing, and one that does not loop still counts as playing while its
        /// particles live.
        /// </summary>
        public bool isPlaying => startTime >= 0 && Time.time < startTime + duration;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void Apply() { }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    // A sphere of the given radius, scaled by the largest of the object's scales.
    public class Collider : Component
    {
        public float radius = 0.5f;
        internal bool Hit(Ray ray, out float distance)
        {
            var s = transform.localScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            var oc = ray.origin - transform.position;
            float b = Vector3.Dot(oc, ray.direction), disc = b * b - Vector3.Dot(oc, oc) + r * r;
            // A ray that starts inside the sphere still hits at the far side here, unlike Unity's
            // Physics.Raycast, which does not report a collider containing the ray's origin.
            distance = disc < 0 ? -1 : -b - Mathf.Sqrt(disc) >= 0 ? -b - Mathf.Sqrt(disc) : -b + Mathf.Sqrt(disc);
            return distance >= 0;
        }
    }

    public static class Physics
    {
        // The nearest collider on the masked layers within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Hit(ray, out var d) && d <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = d };
            return hitInfo.collider != null;
        }
    }

    public static class LayerMask
    {
        // Layer 8 is the project's user layer "Target".
        public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : layerName == "Target" ? 8 : -1;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        float startTime = -1;
        List<(AudioClip clip, float end)> shots = new List<(AudioClip, float)>();
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        /// <summary>
        /// playOnAwake starts false in this stub, unlike Unity, where a newly added AudioSource has
        /// it on.
        /// </summary>
        public bool playOnAwake { get; set; }
        internal override void OnAwake() { if (playOnAwake) Play(); }
        internal override void ResetCopy() => shots = new List<(AudioClip, float)>();

        public void Play() => startTime = Time.time;
        public void Stop() { startTime = -1; shots.Clear(); }
        public void PlayOneShot(AudioClip clip) => shots.Add((clip, Time.time + clip.length));
        // What sounds now: the clip while it plays and every one-shot not yet over.
        public IEnumerable<AudioClip> Playing
            => shots.Where(s => Time.time < s.end).Select(s => s.clip)
                .Concat(clip != null && startTime >= 0 && (loop || Time.time < startTime + clip.length) ? new[] { clip } : new AudioClip[0]);
        public bool isPlaying => Playing.Any();
    }

    // Loads a file:// URL at once; GetAudioClip decodes its WAV data.
    public class WWW
    {
        readonly string path;
        public WWW(string url) { path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url; }
        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            using (var reader = new NAudio.Wave.WaveFileReader(path))
                return AudioClip.Create(Path.GetFileNameWithoutExtension(path), (int)reader.SampleCount, reader.WaveFormat.Channels, reader.WaveFormat.SampleRate, stream);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public readonly Dictionary<string, float> exposed = new Dictionary<string, float>();
        public AudioMixer(params string[] exposedParameters) { foreach (var p in exposedParameters) exposed[p] = 0; }
        public bool SetFloat(string name, float value) { if (!exposed.ContainsKey(name)) return false; exposed[name] = value; return true; }
        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}
