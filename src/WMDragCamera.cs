/*
 * Forwards NGUI drag and scroll events from this object to a WMDraggableCamera. Awake resolves
 * that camera once: from the serialized target (fetched or added there, then target is cleared),
 * or else by searching the parents. Drags are dropped while the camera's local Z is below -24, but
 * scrolls are always passed on.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("DRAVEVAN/WorldMapTool/Drag Camera")]
public class WMDragCamera : IgnoreTimeScale
{
    public WMDraggableCamera draggableCamera;

    [SerializeField][HideInInspector]
    private Component target;
    void Awake()
    {
        if (target != null)
        {
            if (draggableCamera == null)
            {
                draggableCamera = target.GetComponent<WMDraggableCamera>();
                if (draggableCamera == null)
                {
                    draggableCamera = target.gameObject.AddComponent<WMDraggableCamera>();
                }
            }
            // With target cleared, later Awake calls use the parent search only if draggableCamera
            // is still unset.
            target = null;
        }
        else if (draggableCamera == null)
        {
            draggableCamera = NGUITools.FindInParents<WMDraggableCamera>(gameObject);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if(enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
        {
            if (draggableCamera.transform.localPosition.z < -24)
            {
                Debug.Log("目前不能拖动");
                return;
            }
            draggableCamera.Drag(delta);
        }
    }

    void OnScroll(float delta)
    {
        if (enabled && NGUITools.GetActive(gameObject) && draggableCamera != null)
        {
            draggableCamera.Scroll(delta);
        }
    }
    
}
