/*
 * Turns a long press on an icon cell into a drag and reports drop targets. A press starts a
 * 0.5-second countdown in Update, and when it runs out the pressed cell becomes DragedCell. During
 * a drag, Update casts a ray from the first touch through each registered UI camera and sends
 * OnDropTouch(true) to the hit object and OnDropTouch(false) to the object left behind. Clearing
 * DragedCell sends the last target OnDropTouch(false) and OnDropedIn with the cell. Every static
 * member goes through the single instance, so one must have woken first.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core.Helper;

public class DragController : MonoBehaviour 
{
    /// <summary>
    /// Each camera's culling mask limits its raycast; the first camera with a hit wins.
    /// </summary>
    private List<Camera> _uiCameras = new List<Camera>();

    private static DragController _instance;
    private IconCell _dragedCell;
    private IconCell _pressedCell;
    private GameObject _dragHit;
    private float _timeToDrag;

    public static IconCell DragedCell
    {
        get
        {
            return _instance._dragedCell;
        }
        set
        {
             _instance.SetDragedCell(value);
        }
    }

    public static void SetPressed(bool pressed, IconCell cell)
    {
        if (pressed)
        {
            _instance.DoPressed(cell);
        }
        else
        {
            _instance.CancelPressed();
        }
    }

	// Use this for initialization
	void Awake () 
    {
        // Only the first instance registers itself and its own camera.
        if (_instance == null)
        {
            _instance = this;
            AddUICamera(GetComponent<Camera>());
        }
	}
    public static void AddUICamera(Camera camera)
    {
        if (!_instance._uiCameras.Contains(camera))
        {
            _instance._uiCameras.Add(camera);
        }
    }
    public static void RemoveUICamera(Camera camera)
    {
        _instance._uiCameras.Remove(camera);
    }
    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }

        _uiCameras.Clear();
    }

    

    private void SetDragedCell(IconCell dragedCell)
    {
        // Setting the same cell again does nothing.
        if (dragedCell == _dragedCell)
        {
            return;
        }

        if (_dragedCell != null)
        {
            _dragedCell.EnableDrag(true);
            _dragedCell.ShowDragCursor(false);
        }

        // The drop is reported before _dragedCell is replaced, so OnDropedIn still receives the
        // released cell.
        if (dragedCell == null && _dragHit != null)
        {
            _dragHit.SendMessage("OnDropTouch", false, SendMessageOptions.DontRequireReceiver);

            if (_dragedCell != null)
            {
                _dragHit.SendMessage("OnDropedIn", _dragedCell, SendMessageOptions.DontRequireReceiver);
            }
        }

        _dragedCell = dragedCell;

        // The dragged cell stops its own drag and click handling and shows the drag cursor.
        if (_dragedCell != null)
        {
            _dragedCell.EnableDrag(false);
            _dragedCell.ShowDragCursor(true);
            _dragedCell.CancelDrag(true);
            _dragedCell.CancelClick(true);
        }
    }

    private void DoPressed(IconCell cell)
    {
        _pressedCell = cell;
        // Hold time in seconds, about 30 frames at 60 frames per second.
        _timeToDrag = 0.5f;
    }

    private void CancelPressed()
    {
        _pressedCell = null;
    }
	
	// Update is called once per frame
	void Update () {

        if (_dragedCell)
        {
            InputEx.TouchEx touch = InputEx.exGetTouch(0);
            GameObject hit = null;
            foreach (Camera camera in _uiCameras)
            {
                
                Ray ray = camera.ScreenPointToRay(touch.position);
            
            
                RaycastHit result;
                if (Physics.Raycast(ray, out result, float.PositiveInfinity, camera.cullingMask)
                 && result.collider.gameObject)
                {
                    // Moving from one target to another unmarks the old one before the new one is
                    // marked.
                    if (_dragHit && _dragHit != result.collider.gameObject)
                    {
                        _dragHit.SendMessage("OnDropTouch", false, SendMessageOptions.DontRequireReceiver);
                    }
                    hit = result.collider.gameObject;
                    hit.SendMessage("OnDropTouch", true, SendMessageOptions.DontRequireReceiver);

                    break;
                }
            }
            
            // A frame with no hit unmarks the last target.
            if (hit == null && _dragHit != null)
            {
                _dragHit.SendMessage("OnDropTouch", false, SendMessageOptions.DontRequireReceiver);
            }
            _dragHit = hit;
        }
        else if (_pressedCell)
        {
            _timeToDrag -= Time.deltaTime;
            // If the press ends before zero, CancelPressed clears _pressedCell and the countdown
            // stops.
            if (_timeToDrag < 0)
            {                
                DragedCell = _pressedCell;
                _pressedCell = null;
            }
        }
	}
}
