// Stand-in for the Unity engine (UnityEngine): plain components with no rendering or sound output.
// Renderers, materials, meshes, lights, texts, gizmos, the Animator (no controller asset: states
// change only through Play), particle systems, audio (a log line per sound started), the camera's
// pinhole projection, CanvasGroup and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader in this stub, whereas Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Shader shader;
        public Vector2 mainTextureScale = Vector2.one;

        public Material(Shader shader) { this.shader = shader; color = Color.white; }

        public Material(Material source)
        {
            shader = source.shader;
            mainTextureScale = source.mainTextureScale;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material instance;

        public Material material
        {
            get { return instance ?? (instance = new Material(Shader.Find("Diffuse"))); }
            set { instance = value; }
        }

        /// <summary>
        /// Only one material is kept: the getter returns a one-element array and the setter keeps
        /// just the first. A Unity renderer holds every material slot.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value[0]; } }

        internal override void Cloned() { if (instance != null) instance = new Material(instance); }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) { return name == state; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        string state = "";
        float stateStart;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { bool v; return parameters.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }

        /// <summary>Makes the state current; its normalizedTime then grows by 1 a second.</summary>
        public void Play(string stateName)
        {
            state = stateName;
            stateStart = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // Here normalizedTime counts seconds since Play, not completed passes of the state's
            // clip as in Unity, so it reaches 1 after one second whatever the clip length.
            return new AnimatorStateInfo { state = state, normalizedTime = Time.time - stateStart };
        }

        internal override void Cloned() { parameters = new Dictionary<string, bool>(parameters); }
    }

    public class ParticleSystem : Component
    {
        public struct CollisionEvent { }

        public bool loop = true;
        public float duration = 5f;
        public bool enableEmission = true;
        public Color startColor = Color.white;
        public int safeCollisionEventSize { get { return 0; } }
        bool playing;
        float started;

        public void Play() { playing = true; started = Time.time; }
        public void Stop() { playing = false; }

        /// <summary>A system that does not loop stops by itself after its duration.</summary>
        public bool isPlaying { get { return playing && (loop || Time.time - started < duration); } }
        public bool isStopped { get { return !isPlaying; } }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public AudioClip(string name, float length = 1f)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        bool playing;
        float started;

        public bool isPlaying { get { return playing && clip != null && (loop || Time.time - started < clip.length); } }

        public void Play() { PlayDelayed(0f); }

        public void PlayDelayed(float delay)
        {
            playing = true;
            started = Time.time + delay;
            Debug.Log("Sound: " + (clip == null ? "none" : clip.name) + " at volume " + volume + (delay > 0f ? " after " + delay + " s" : ""));
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("Sound: " + clip.name + " at volume " + volume * volumeScale);
        }

        /// <summary>Plays the clip on a new object at the point, removed when the clip ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Object.Destroy(go, clip.length);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);
        float aspectRatio = -1f;

        public float aspect
        {
            get { return aspectRatio > 0f ? aspectRatio : (float)Screen.width / Screen.height; }
            set { aspectRatio = value; }
        }

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c && c.enabled && go.CompareTag("MainCamera") && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        /// <summary>
        /// Both projections always use the perspective field of view over the whole screen, and
        /// rect is never read. Unity maps points through the camera's viewport rect and handles
        /// orthographic cameras too.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * tan * aspect, (position.y / Screen.height * 2f - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / local.z / (tan * aspect) + 1f) * 0.5f * Screen.width,
                (local.y / local.z / tan + 1f) * 0.5f * Screen.height, local.z);
        }
    }

    public class CanvasGroup : Component
    {
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    /// <summary>Made with new GameObject(name, typeof(RectTransform)); its rect comes from sizeDelta.</summary>
    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
        public Vector2 sizeDelta;
        /// <summary>
        /// The rect always assumes a centred pivot and comes from sizeDelta alone. Here offsetMin
        /// and offsetMax are plain fields, whereas in Unity setting them changes sizeDelta, and the
        /// pivot shifts the rect.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x * 0.5f, -sizeDelta.y * 0.5f, sizeDelta.x, sizeDelta.y); } }
    }
}
