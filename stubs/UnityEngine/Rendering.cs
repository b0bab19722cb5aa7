// Stand-in for Unity's renderers, materials, shaders, textures and meshes (UnityEngine): they keep their state and draw nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        Material[] instances;
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        /// <summary>
        /// A unit box at the transform's position scaled by lossyScale; Unity's renderer bounds
        /// enclose the actual mesh in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(transform.lossyScale, new Vector3(1f, 1f, 1f))); } }
        public bool isVisible { get { return false; } }   // nothing is drawn

        public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { sharedMaterials = new[] { value }; } }
        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = value ?? new Material[0]; instances = null; } }
        // the first use of material(s) gives this renderer its own copies, as Unity does
        public Material material
        {
            get { var m = materials; return m.Length > 0 ? m[0] : null; }
            set { shared = new[] { value }; instances = (Material[])shared.Clone(); }
        }
        public Material[] materials
        {
            get
            {
                // a renderer made in the editor has its (blank) material
                if (shared.Length == 0 && go != null && go.placeholder) shared = new[] { new Material { name = go.name } };
                if (instances == null) instances = shared.Select(m => m == null ? null : new Material(m)).ToArray();
                return instances;
            }
            set { shared = value ?? new Material[0]; instances = (Material[])shared.Clone(); }
        }
        internal override void AfterClone() { instances = null; }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            if (name == null) return null;
            // Any name gets a shader, created the first time it is asked for, so the result is
            // never null for a non-null name; Unity returns null for a shader it cannot find.
            if (!known.TryGetValue(name, out var s)) known[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        Dictionary<string, object> props = new Dictionary<string, object>();
        int queue = -1;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source)
        {
            name = source.name; shader = source.shader; queue = source.queue;
            props = new Dictionary<string, object>(source.props);
        }
        /// <summary>
        /// contents is ignored in this stub, whereas Unity builds a shader from that source text.
        /// </summary>
        public Material(string contents) { }
        internal override void AfterClone() { props = new Dictionary<string, object>(props); }

        public Shader shader { get; set; }
        /// <summary>
        /// An unset queue (-1) reads as a fixed 2000 here, while Unity reads the queue from the
        /// shader.
        /// </summary>
        public int renderQueue { get { return queue >= 0 ? queue : 2000; } set { queue = value; } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
        public float GetFloat(string propertyName) { return props.TryGetValue(propertyName, out var v) && v is float f ? f : 0f; }
        public void SetColor(string propertyName, Color value) { props[propertyName] = value; }
        public Color GetColor(string propertyName) { return props.TryGetValue(propertyName, out var v) && v is Color c ? c : new Color(1f, 1f, 1f, 1f); }
        public void SetTexture(string propertyName, Texture value) { props[propertyName] = value; }
        public Texture GetTexture(string propertyName) { return props.TryGetValue(propertyName, out var v) ? v as Texture : null; }
    }

    public class Texture : Object
    {
        protected int w, h;
        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
        public WrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D() : this(0, 0) { }
        public Texture2D(int width, int height) { w = width; h = height; pixels = new Color[Math.Max(0, width * height)]; }
        internal override void AfterClone() { pixels = (Color[])pixels.Clone(); }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < w && y < h ? pixels[y * w + x] : new Color(0f, 0f, 0f, 0f); }
        public void Apply() { }   // uploads to the GPU; there is none
        public void Apply(bool updateMipmaps) { }
    }

    public class RenderTexture : Texture
    {
        bool created;
        public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }
        public int depth { get; set; }
        public static RenderTexture active { get; set; }
        public bool Create() { created = true; return true; }
        public void Release() { created = false; }
        public bool IsCreated() { return created; }
    }

    public class Mesh : Object
    {
        public int subMeshCount { get; set; } = 1;
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int vertexCount { get { return vertices.Length; } }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var parts = combine ?? new CombineInstance[0];
            subMeshCount = mergeSubMeshes ? 1 : Math.Max(1, parts.Length);
            // Vertices are joined as they are: useMatrices, each transform and subMeshIndex are
            // ignored, whereas Unity moves the vertices by the matrices when useMatrices is true.
            vertices = parts.Where(p => p.mesh != null).SelectMany(p => p.mesh.vertices).ToArray();
        }
        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public static class Graphics
    {
        // copies one render texture into another through a material; nothing is drawn here
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
    }

    public static class QualitySettings
    {
        static readonly string[] levelNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 3;
        public static string[] names { get { return (string[])levelNames.Clone(); } }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Max(0, Math.Min(levelNames.Length - 1, index)); }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static float flareStrength { get; set; } = 1f;
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; } = 0f;
        public static float fogEndDistance { get; set; } = 300f;
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float haloStrength { get; set; } = 0.5f;
    }

    public static class GUI
    {
        // immediate-mode GUI: OnGUI is never called here, so nothing is drawn
        public static int depth { get; set; }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, Texture image) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, Texture image, GUIStyle style) { }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }
}
