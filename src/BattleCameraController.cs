/*
 * Switchable camera effects for a battle camera. Start builds three motions in a fixed order, and
 * closeup(n) selects one by a 1-based index while limiting culling to the "Show" layer. Update,
 * focus, target and effect calls go to the selected motion, if any. saveCamera and resetCamera
 * take and restore a snapshot of position, rotation, culling mask, background and field of view.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.BattleModule;

public class BattleCameraController : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		CameraFollowMotion cameraFollow = new CameraFollowMotion( this );
		motionlist.Add( cameraFollow );
		CameraTopMotion cameraTop = new CameraTopMotion( this );
		motionlist.Add( cameraTop );
		CameraGunMotion cameraGun = new CameraGunMotion( this );
		motionlist.Add( cameraGun );
		// Null when this object has no such direct child.
		_bind = this.transform.FindChild( "jingtou" );
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( selectMotion != null )
		{
			selectMotion.update();
		}
	}
	
	public void resetCamera()
	{
		if( selectMotion != null )
		{
			selectMotion.reset();
		}
		
		Camera cam =  this.gameObject.GetComponent<Camera>() ;
		// Restores the values from the last saveCamera and clears the selection, so Update stops
		// driving a motion.
		cam.cullingMask = cullingMask;
		this.transform.position = cameraPos;
		this.transform.rotation = cameraQuat;
		cam.backgroundColor = background;
		cam.fieldOfView = fieldView;
		selectMotion = null;
	}
	
	public void saveCamera()
	{
		cameraPos = this.transform.position;
		cameraQuat = this.transform.rotation;
		
		Camera cam = this.gameObject.GetComponent<Camera>();
		cullingMask = cam.cullingMask ;
		
		background = cam.backgroundColor;
		fieldView = cam.fieldOfView;
	}
	
	public void focusCamera( GameObject go, bool bLeft )
	{
		if( selectMotion != null )
		{
			selectMotion.focus( go, bLeft );
		}
		Camera cam =  this.gameObject.GetComponent<Camera>() ;
		// The background turns black whether or not a motion is selected.
		cam.backgroundColor = Color.black;
	}
	
	public void closeup( int motion )
	{
		Camera cam =  this.gameObject.GetComponent<Camera>() ;
		cam.cullingMask = 1 << LayerMask.NameToLayer("Show");
		
		// Index 1 picks the follow motion, 2 the top motion and 3 the gun motion. Any other value,
		// or a call before Start fills the list, throws.
		selectMotion = motionlist[motion-1];
	}
	
	public void stopUpdate()
	{
		if( selectMotion != null )
		{
			selectMotion.stopUpdate();
		}
	}
	
    public Transform bind
    {
        get
        {
            return _bind;
        }
    }
	
	public void setTarget( GameObject target )
	{
		if( selectMotion != null )
		{
			selectMotion.setTarget( target );
		}
	}

	
	public void startEffect()
	{
		if( selectMotion != null )
		{
			selectMotion.startEffect();
		}
	}

	private Vector3 cameraPos;
	private Quaternion cameraQuat;
	private int cullingMask;
	
	List<ICameraMotion> motionlist = new List<ICameraMotion>();
	private ICameraMotion selectMotion = null;
	
	private Color background;
	private float fieldView;
	
	private Transform _bind;
}
