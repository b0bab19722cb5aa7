// Stand-in for Unity's physics (UnityEngine): colliders keep their shape and rays meet their bounding boxes; CharacterController and NavMeshAgent move their transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider?.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);   // all but "Ignore Raycast"

        public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float distance) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit h; return Raycast(ray.origin, ray.direction, out h, distance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, distance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }

        /// <summary>The nearest enabled, solid collider of an active object on the mask's layers that the ray meets
        /// within distance, each collider taken as its bounding box.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            // The hit's normal stays zero in this stub, while Unity reports the surface normal at
            // the hit point.
            var hits = RaycastAll(new Ray(origin, direction), distance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
            return hits.Length > 0;
        }

        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (var go in Host.AllLiveObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.GetComponents<Collider>())
                {
                    float d;
                    // Trigger colliders are always skipped here, whereas Unity's raycasts hit
                    // triggers by default (Physics.queriesHitTriggers starts true).
                    if (!c.enabled || c.isTrigger || !c.bounds.IntersectRay(ray, out d) || d > distance) continue;
                    hits.Add(new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d });
                }
            }
            // Hits are sorted nearest first in this stub; Unity's RaycastAll makes no promise
            // about order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// Capsule and mesh colliders do not override this, so here they are a zero-size box at the
        /// transform's position that rays almost never meet, while Unity tests their real shape.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, new Vector3(0f, 0f, 0f)); } }
        /// <summary>
        /// Always misses in this stub, whereas Unity tests the ray against this collider.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = default(RaycastHit); return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
    }

    public class CharacterController : Collider
    {
        public bool detectCollisions { get; set; } = true;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; }
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        /// <summary>
        /// Move always clears the flags here, so isGrounded is always false, unlike Unity, where it
        /// is true after a move that touches the ground.
        /// </summary>
        public bool isGrounded { get { return (collisionFlags & CollisionFlags.Below) != 0; } }

        // nothing to collide with: the whole motion happens
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : new Vector3(0f, 0f, 0f);
            collisionFlags = CollisionFlags.None;
            return collisionFlags;
        }
        // moves at speed (per second) over the ground plane
        public bool SimpleMove(Vector3 speed)
        {
            // The y part of speed is dropped and no gravity is added here, while Unity's
            // SimpleMove applies gravity.
            Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime);
            return isGrounded;
        }
    }

    public sealed class NavMeshAgent : Behaviour, ITicking
    {
        bool stopped;
        public Vector3 destination { get; set; }
        public bool hasPath { get; private set; }
        public bool pathPending { get { return false; } }
        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float angularSpeed { get; set; } = 120f;
        public float baseOffset { get; set; }
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool updateRotation { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; }
        public Vector3 velocity { get; private set; }
        /// <summary>
        /// The straight-line distance to the destination here, whereas Unity gives the length left
        /// along the path.
        /// </summary>
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0f; } }

        internal override void OnAttached() { Host.RegisterTicker(this); }

        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; stopped = false; return true; }
        public void Stop() { Stop(false); }
        public void Stop(bool stopUpdates) { stopped = true; velocity = new Vector3(0f, 0f, 0f); }
        public void Resume() { stopped = false; }
        public void ResetPath() { hasPath = false; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }

        // no navigation mesh here: the agent walks straight toward its destination
        public void Tick(float dt)
        {
            if (!hasPath || stopped || !enabled || gameObject == null || !gameObject.activeInHierarchy) return;
            var to = destination - transform.position;
            float dist = to.magnitude;
            if (dist <= Math.Max(stoppingDistance, 0.001f)) { velocity = new Vector3(0f, 0f, 0f); return; }
            float step = Math.Min(dist, speed * dt);
            velocity = to.normalized * speed;
            // Moves at full speed from the first tick and ignores acceleration, while Unity speeds
            // up at acceleration.
            if (updatePosition) transform.position = transform.position + to.normalized * step;
            // The rotation snaps to face the target at once, whereas Unity turns at angularSpeed.
            if (updateRotation && (to.x != 0f || to.z != 0f)) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0f, to.z));
        }
    }

    public sealed class ParticleSystem : Component
    {
        /// <summary>
        /// Starts false even when playOnAwake is true, whereas Unity starts playing such a system
        /// when it is created.
        /// </summary>
        bool playing;
        public bool enableEmission { get; set; } = true;
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float emissionRate { get; set; } = 10f;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public void Play() { playing = true; }
        /// <summary>
        /// withChildren is ignored here, while Unity also plays the child systems.
        /// </summary>
        public void Play(bool withChildren) { playing = true; }
        public void Stop() { playing = false; }
        public void Stop(bool withChildren) { playing = false; }
        /// <summary>
        /// Pause makes isStopped true in this stub; in Unity a paused system is not stopped.
        /// </summary>
        public void Pause() { playing = false; }
        public void Clear() { }
    }
}
