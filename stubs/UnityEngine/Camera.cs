// Stand-in for Unity's Camera (UnityEngine): keeps its settings and converts between world, viewport and screen points with a plain projection; renders nothing.
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        float? aspectSet;
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public float aspect { get { return aspectSet ?? (pixelHeight > 0 ? pixelWidth / pixelHeight : 1f); } set { aspectSet = value; } }
        public void ResetAspect() { aspectSet = null; }

        float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float pixelWidth { get { return rect.width * TargetWidth; } }
        public float pixelHeight { get { return rect.height * TargetHeight; } }
        public Rect pixelRect { get { return new Rect(rect.x * TargetWidth, rect.y * TargetHeight, pixelWidth, pixelHeight); } }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Host.AllLiveObjects().Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
                    .Select(g => g.Lookup(typeof(Camera)) as Camera).FirstOrDefault(c => c != null && c.enabled);
            }
        }
        public static Camera[] allCameras
        {
            get { return Host.AllLiveObjects().Where(g => g.activeInHierarchy).Select(g => g.Lookup(typeof(Camera)) as Camera).Where(c => c != null && c.enabled).ToArray(); }
        }

        // camera space (x right, y up, z forward) of a world point, ignoring the camera's scale
        Vector3 ToCamera(Vector3 world)
        {
            var q = transform.rotation;
            return new Quaternion(-q.x, -q.y, -q.z, q.w) * (world - transform.position);
        }
        Vector3 FromCamera(Vector3 local) { return transform.position + transform.rotation * local; }

        // half extents of the view at distance z
        void HalfSize(float z, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : Math.Abs(z) * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            hw = hh * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var c = ToCamera(position);
            HalfSize(c.z, out float hw, out float hh);
            // Unlike Unity, whose perspective divide mirrors x and y for points behind the camera,
            // this stub sizes the view from the absolute depth in HalfSize. Such points therefore
            // keep their side of the view, and only their z comes back negative.
            return new Vector3(hw == 0f ? 0.5f : c.x / (2f * hw) + 0.5f, hh == 0f ? 0.5f : c.y / (2f * hh) + 0.5f, c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            HalfSize(position.z, out float hw, out float hh);
            return FromCamera(new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z));
        }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Vector3 ViewportToScreenPoint(Vector3 p)
        {
            var r = pixelRect;
            return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            var r = pixelRect;
            return new Vector3(r.width == 0f ? 0f : (p.x - r.x) / r.width, r.height == 0f ? 0f : (p.y - r.y) / r.height, p.z);
        }
        public Ray ViewportPointToRay(Vector3 position)
        {
            var near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            var far = ViewportToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
            return new Ray(near, (far - near).normalized);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

    }
}
