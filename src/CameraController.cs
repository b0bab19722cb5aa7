/*
 * Moves a camera rig along a follow spline as the master player walks, and can also play a
 * separate path on the main camera. Start places the rig at the spline point nearest the master
 * spawn point and saves the main camera's local pose. Each Update first advances any active look
 * path, then projects the player onto the follow spline again. LookForward and LookUpward choose a
 * path, CameraMoveEndEvent fires when it finishes, and StopLook restores the saved pose.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.MainCityModule;

public class CameraController : MonoBehaviour 
{
    public delegate void CameraMoveEnd();
    public event CameraMoveEnd CameraMoveEndEvent;

    public static CameraController Instance;
    public Spline spline;
    public Spline LookForwardPath;
    public Spline LookUpPath;
    private Transform _transform;
    private float _lastFollowParam;

    private Transform _target;
    private NavMotionControler _motionController;

    private Spline _cameraMoveSpline;
    private float _lastMoveParam;
    private Vector3 _cameraInitPos;
    private Quaternion _cameraInitRotate;
    private Transform _moveCamera;
    void Awake()
    {
        Instance = this;	
    }

    void OnDestroy()
    {
        Instance = null;
    }

    void Start () 
    {
        GameObject MasterPlayer = Module<CharacterManager>.Instance.Master;
        if (MasterPlayer == null)
        {
            return;
        }
        _target = MasterPlayer.transform;
        _motionController = MasterPlayer.GetComponent<NavMotionControler>();
        _transform = transform;

        if (Module<MainCityModule>.Instance == null)
        {
            return;
        }
        // The closest-point parameter is clamped to 0..1. Pitch is then zeroed so the rig only
        // turns about the vertical axis.
        float param = Mathf.Clamp01(spline.GetClosestPoint(Module<MainCityModule>.Instance.PlayerMgr.MasterSpawnPoint, 5, 0.5f, 0.5f));        
        _transform.position = spline.GetPositionOnSpline(param);
        Vector3 euler = spline.GetOrientationOnSpline(param).eulerAngles;
        euler.x = 0;
        _transform.rotation = Quaternion.Euler(euler);
        _lastFollowParam = param;

        _moveCamera = Camera.main.transform;
        _cameraInitPos = _moveCamera.localPosition;
        _cameraInitRotate = _moveCamera.localRotation;

    }


    void Update () 
    {
        CameraMove();
        CameraFollow();
    }

    void CameraMove()
    {
        if (_cameraMoveSpline == null)
        {
            return;
        }
        // Progress rises by 1.2 per second, so a whole path takes about 0.83 s. The end event
        // fires on the first frame past 1, after the camera has been placed at that parameter.
        _lastMoveParam += Time.deltaTime * 1.2f;
        _moveCamera.position = _cameraMoveSpline.GetPositionOnSpline(_lastMoveParam);
        _moveCamera.rotation = _cameraMoveSpline.GetOrientationOnSpline(_lastMoveParam);

        if (_lastMoveParam > 1)
        {
            _cameraMoveSpline = null;
            if (CameraMoveEndEvent != null)
            {
                CameraMoveEndEvent();
            }
        }
    }

    
    void CameraFollow()
    {
        if (_target == null || spline == null)
        {
            return;
        }
        if (_motionController == null)
        {
            return;
        }

        if(!_motionController.IsMoving())
        {
            return;
        }

        // The search is seeded with the last parameter, so the rig continues from where it was.
        // Nothing moves while the player stands still.
        float param = Mathf.Clamp01(spline.GetClosestPoint(_target.position, 5, _lastFollowParam, 0.5f));
        _transform.position = spline.GetPositionOnSpline(param);
        Vector3 euler = spline.GetOrientationOnSpline(param).eulerAngles;
        euler.x = 0;
        _transform.rotation = Quaternion.Euler(euler);
        _lastFollowParam = param;
    }

    /// <summary>
    /// Only the path is chosen here; progress goes back to 0 only in StopLook.
    /// </summary>
    public void LookForward()
    {
        _cameraMoveSpline = LookForwardPath;
    }

    public void LookUpward()
    {
        _cameraMoveSpline = LookUpPath;
    }

    public void StopLook()
    {
        _cameraMoveSpline = null;
        _lastMoveParam = 0;
        _moveCamera.localPosition = _cameraInitPos;
        _moveCamera.localRotation = _cameraInitRotate;
    }
}
