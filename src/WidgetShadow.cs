/*
 * Moves this shadow to the point below appearance by raycasting straight down. The move happens
 * once, at Start.
 */
using Assets.Core;
using UnityEngine;

public class WidgetShadow : MonoBehaviour
{
    public Transform appearance = null;
    public Vector3 vOffset = Vector3.zero;
    public Renderer renderer;

    private float _lastRefresh = 0;

    // member function
    void Awake()
    {
        if (null == renderer)
        {
            renderer = GetComponentInChildren<Renderer>();
        }
        renderer.material.renderQueue = 3104;
    }

    void Start()
    {
        CastShadow();
    }

    void CastShadow()
    {
        float time = Time.realtimeSinceStartup;
        // Throttled to one update per 0.2 s of real time.
        if (null != appearance && time - _lastRefresh > 0.2f)
        {
            _lastRefresh = time;
            Vector3 position = appearance.position;
            RaycastHit info;
            if (Physics.Raycast(position, Vector3.down, out info))
            {
                position = info.point;
            }
            // Any non-zero vOffset discards the raycast hit and uses appearance's own position,
            // without adding the offset.
            if (vOffset != Vector3.zero)
            {
                position = appearance.position;
            }
            base.transform.position = position;
            base.transform.localRotation = Quaternion.identity;
        }
    }
}
