// Stand-in for Unity's engine API: cameras, canvases and renderers (Camera, Canvas, CanvasGroup,
// Renderer kinds, MeshFilter, LineRenderer, ParticleSystem, AudioSource, Gizmos, RectTransformUtility).
// Nothing is drawn or played: the components keep their state; Camera's point conversions are an orthographic
// camera's real maths over Screen's size.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [Flags]
    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.AllLive())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    var cam = go.GetComponentNoPlaceholder(typeof(Camera)) as Camera;
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        /// <summary>
        /// This always uses orthographic maths, while Unity projects through the perspective
        /// frustum for a camera that is not orthographic.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var v = new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
            return ViewportToWorldPoint(v);
        }

        Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = orthographicSize * 2f, w = h * aspect;
            var local = new Vector3((v.x - 0.5f) * w, (v.y - 0.5f) * h, v.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3(local.x / w + 0.5f, local.y / h + 0.5f, local.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        /// <summary>
        /// In this stub it is just sortingOrder, while in Unity it is the order in which the engine
        /// emits the canvas for rendering.
        /// </summary>
        public int renderOrder { get { return sortingOrder; } }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    var c = t.gameObject.GetComponentNoPlaceholder(typeof(Canvas)) as Canvas;
                    if (c != null) root = c;
                }
                return root;
            }
        }

        /// <summary>
        /// Does nothing here, while in Unity it forces every canvas to update, which runs pending
        /// layout and graphic rebuilds.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public class Renderer : Component
    {
        Material sharedMaterialField;
        bool materialIsInstance;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial
        {
            get { return sharedMaterialField; }
            set { sharedMaterialField = value; materialIsInstance = false; }
        }

        // as in Unity, reading material makes this renderer's own copy of the shared material
        public Material material
        {
            get
            {
                if (!materialIsInstance)
                {
                    sharedMaterialField = sharedMaterialField != null ? new Material(sharedMaterialField) : new Material((Shader)null);
                    materialIsInstance = true;
                }
                return sharedMaterialField;
            }
            set { sharedMaterialField = value; materialIsInstance = true; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }

        /// <summary>
        /// Copies sharedMesh's vertices, uv and triangles unposed, while Unity bakes the mesh in
        /// its current skinned pose.
        /// </summary>
        public void BakeMesh(Mesh mesh)
        {
            var source = sharedMesh;
            mesh.vertices = source != null ? (Vector3[])source.vertices.Clone() : new Vector3[0];
            mesh.uv = source != null ? (Vector2[])source.uv.Clone() : new Vector2[0];
            mesh.triangles = source != null ? (int[])source.triangles.Clone() : new int[0];
            mesh.RecalculateBounds();
        }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public void SetPositions(Vector3[] newPositions) { positions = (Vector3[])newPositions.Clone(); }
    }

    public sealed class MeshFilter : Component
    {
        Mesh meshField;
        public Mesh mesh { get { if (meshField == null) meshField = new Mesh(); return meshField; } set { meshField = value; } }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        // nothing is heard; a source with a clip counts as playing once Play is called
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying then stays true because nothing here ends the clip, while in Unity it turns
        /// false when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip oneShot) { }
    }

    public sealed class ParticleSystem : Component
    {
        Particle[] particles = new Particle[0];
        bool playing;

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public class MainModule
        {
            public float duration { get; set; } = 5f;
            public float startLifetimeMultiplier { get; set; } = 1f;
            public int maxParticles { get; set; } = 1000;
        }

        public class EmissionModule
        {
            public MinMaxCurve rateOverTime { get; set; } = 10f;
        }

        public class TextureSheetAnimationModule
        {
            public int rowIndex { get; set; }
        }

        readonly MainModule mainModule = new MainModule();
        readonly EmissionModule emissionModule = new EmissionModule();
        readonly TextureSheetAnimationModule textureSheetAnimationModule = new TextureSheetAnimationModule();

        public MainModule main { get { return mainModule; } }
        public EmissionModule emission { get { return emissionModule; } }
        public TextureSheetAnimationModule textureSheetAnimation { get { return textureSheetAnimationModule; } }
        public int maxParticles { get { return mainModule.maxParticles; } set { mainModule.maxParticles = value; } }
        public bool isPlaying { get { return playing; } }
        public int particleCount { get { return particles.Length; } }

        /// <summary>
        /// Only sets the flag and emits nothing, so the particles change only through SetParticles
        /// and Clear, while Unity emits by the emission module.
        /// </summary>
        public void Play() { playing = true; }
        public void Stop() { Stop(true); }
        /// <summary>
        /// withChildren is ignored here, while in Unity true stops child particle systems too.
        /// </summary>
        public void Stop(bool withChildren) { playing = false; }
        public void Clear() { particles = new Particle[0]; }

        public int GetParticles(Particle[] target)
        {
            int n = Math.Min(target.Length, particles.Length);
            Array.Copy(particles, target, n);
            return n;
        }

        public void SetParticles(Particle[] source, int size)
        {
            particles = new Particle[Math.Min(size, source.Length)];
            Array.Copy(source, particles, particles.Length);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class RectTransformUtility
    {
        // the screen point's ray (along the camera's forward, or +z for an overlay canvas) meets the rect's plane
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Vector3 origin, direction;
            if (cam == null) { origin = new Vector3(screenPoint.x, screenPoint.y, -100f); direction = Vector3.forward; }
            else { origin = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f)); direction = cam.transform.rotation * Vector3.forward; }
            var normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(normal, direction);
            if (Mathf.Approximately(denom, 0f)) return false;
            // A negative t, with the plane behind the ray's start, still returns true here, while
            // Unity's Plane.Raycast-based check returns false then.
            float t = Vector3.Dot(normal, rect.position - origin) / denom;
            worldPoint = origin + direction * t;
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
            return rect.rect.Contains((Vector2)rect.InverseTransformPoint(world));
        }
    }
}
