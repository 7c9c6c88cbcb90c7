// Stand-in for the Unity engine's rendering types (Camera, Material, Mesh, renderers, Sprite, Texture, Shader, ParticleSystem, Animator): plain stand-in; nothing is drawn, the state the game reads is kept.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, orthographicSize = 5f;
        public bool orthographic;
        public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        float Aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            if (orthographic) return new Vector3(local.x / (2 * orthographicSize * Aspect) + 0.5f, local.y / (2 * orthographicSize) + 0.5f, local.z);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Max(local.z, 1e-5f);
            return new Vector3(local.x / (2 * h * Aspect) + 0.5f, local.y / (2 * h) + 0.5f, local.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Ray ScreenPointToRay(Vector3 screen)
        {
            float vx = screen.x / Screen.width - 0.5f, vy = screen.y / Screen.height - 0.5f;
            if (orthographic)
                return new Ray(transform.position + transform.rotation * new Vector3(vx * 2 * orthographicSize * Aspect, vy * 2 * orthographicSize, 0), transform.forward);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Ray(transform.position, transform.rotation * new Vector3(vx * 2 * h * Aspect, vy * 2 * h, 1));
        }
    }

    public class Shader : Object { }
    public class Font : Object { }
    public class TextAsset : Object { }
    public class AudioClip : Object { public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name }; }
    public class Texture : Object { public int width = 1, height = 1; }
    public class Texture2D : Texture { }
    public class Sprite : Object { public Texture2D texture = new Texture2D(); public Rect rect = new Rect(0, 0, 1, 1); public Vector2 pivot, textureRectOffset; }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(Shader shader) { }
        protected Material() { }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.one);
                var b = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 v in vertices) b.Encapsulate(v);
                return b;
            }
        }
    }

    public class MeshFilter : Component { public Mesh sharedMesh; }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }
    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public int emitted { get; private set; }
        public ForceOverLifetimeModule forceOverLifetime => new ForceOverLifetimeModule(this);
        internal Color m_startColor = Color.white;
        internal bool m_forceEnabled;
        internal Vector3 m_force;
        public Color startColor { get => m_startColor; set => m_startColor = value; }
        public void Pause() { }
        public void Emit(int count) => emitted += count;

        public struct MinMaxCurve { public float constant; public MinMaxCurve(float c) { constant = c; } public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c); }
        public struct ForceOverLifetimeModule
        {
            readonly ParticleSystem m_ps;
            internal ForceOverLifetimeModule(ParticleSystem ps) { m_ps = ps; }
            public bool enabled { get => m_ps.m_forceEnabled; set => m_ps.m_forceEnabled = value; }
            public ParticleSystemSimulationSpace space { get; set; }
            public MinMaxCurve x { get => m_ps.m_force.x; set => m_ps.m_force.x = value.constant; }
            public MinMaxCurve y { get => m_ps.m_force.y; set => m_ps.m_force.y = value.constant; }
            public MinMaxCurve z { get => m_ps.m_force.z; set => m_ps.m_force.z = value.constant; }
        }
    }
    public enum ParticleSystemSimulationSpace { World }

    public struct AnimatorStateInfo
    {
        public float normalizedTime, length;
    }

    // The animator plays one looping state of one second; normalizedTime counts loops.
    public class Animator : MonoBehaviour
    {
        public float speed = 1f;
        float m_time;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { normalizedTime = m_time, length = 1f };
        void Update() => m_time += Time.deltaTime * speed;
    }
}
