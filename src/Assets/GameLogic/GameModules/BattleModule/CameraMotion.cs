/*
 * Three battle camera motions share one pattern, all driving the transform of the
 * BattleCameraController passed in. focus picks what to aim at and clears the stop flag. update,
 * once per frame, steps the camera toward a point derived from the focus and re-aims it.
 * stopUpdate halts the stepping, and reset drops the focus and destroys any prefab startEffect
 * attached under the controller's bind object. The classes differ in destination, aim point, stop
 * distance and prefab.
 */
using System;
using UnityEngine;
using System.Reflection;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;


/// <summary>
/// 摄像机跟随运动控制。
/// </summary>
namespace Assets.GameLogic.GameModules.BattleModule{
	/// <summary>
	/// Places the camera 3 units to one side, 1.5 up and 2 toward -z from the focus, aims 1 unit
	/// above it, and turns motion blur on while focused.
	/// </summary>
	internal class CameraFollowMotion : ICameraMotion
	{
		private BattleCameraController siteController;
		private bool stop = false;
		private GameObject focusObj;
		private bool attackerInLeft;
		private float speed;
		private GameObject effect;
		private bool look = false;
		private GameObject target;
		//重力加速度
		private float gravity = 9.8f;
		/// <summary>
		/// update overwrites speed and xaccelerate on every moving frame, so the initial x
		/// acceleration matters only until then; zaccelerate and gravity stay fixed and add a
		/// constant drift to each step.
		/// </summary>
		private float zaccelerate = 10;
		private float xaccelerate = -10;
		
		public CameraFollowMotion(BattleCameraController site){
			this.siteController = site;
		}
		
		/// <summary>
		/// go must be non-null, since its transform is read at once. The camera faces it before the
		/// first update. Motion blur is enabled only if the controller carries that component.
		/// </summary>
		public void focus(GameObject go, bool inLeft){
			this.look = false;
			this.stop = false;		 //需要往下移动
			this.focusObj = go;
			this.attackerInLeft = inLeft;
			
			siteController.transform.LookAt(this.focusObj.transform);
			
			//open motion blur at this time
			MotionBlur blur = this.siteController.gameObject.GetComponent<MotionBlur>();
			if(blur != null){
				blur.enabled = true;
			}
			
			Camera cameraComponent = this.siteController.gameObject.GetComponent<Camera>();
			// The field of view is forced to 60 at each new focus; reset does not restore it.
			cameraComponent.fieldOfView = 60;
			
		}
		
		public void update(){
			if(this.stop){
				return;
			}
			
			Vector3 curPos = this.siteController.transform.position;
			if(curPos.y < 20){
				Debug.Log("d");
			}
			
			// calcDest returns Vector3.zero when there is no focus, and the check below treats
			// that value as nothing to move toward.
			Vector3 destPos = calcDest();
			
				
			
			//左边(attacker)僵直后计算位置
			if(destPos != Vector3.zero){
				// move reads speed and xaccelerate from the fields, so they are set first. With
				// attackerInLeft false the camera always steps at speed 10. With it true the
				// camera steps at speed 100 only while it is still on the +x side of the
				// destination; once it reaches or passes that x, it no longer moves on any axis.
				if(!this.attackerInLeft){
					//不是攻击者时，慢慢移动
					this.speed = 10;
					this.xaccelerate = 0;
					Vector3 tempPos = move(curPos, destPos);
					this.siteController.transform.position = tempPos;
				}else{
					//是攻击者时快速移动
					if(curPos.x > destPos.x){
						this.speed = 100;
						this.xaccelerate = -10;
						Vector3 tempPos = move(curPos, destPos);
						this.siteController.transform.position = tempPos;
					}
				}
			}
			//cal the focus pos
			if(this.focusObj != null ){
				// Aim is refreshed every frame, even when no step was taken, so the camera tracks
				// a moving focus.
				Vector3 focusPos = this.focusObj.transform.position;
				focusPos.y = focusPos.y+1;  //lookat 顶端
				this.siteController.transform.LookAt(focusPos);
			}
		}
		
		/// <summary>
		/// Within 2 units the position is returned unchanged. Otherwise each axis velocity is speed
		/// × gap ÷ √distance, so overall speed is speed × √distance and eases off near the goal.
		/// Example: gap (4,0,0), speed 10, deltaTime 0.02, xaccelerate 0 gives x0 = 10×4/2 = 20 and
		/// an x step of 0.4. y and z each move 0.004 from the fixed accelerations (9.8 or 10 × 0.02
		/// × 0.02). y uses only half its velocity.
		/// </summary>
		private Vector3 move(Vector3 curPos, Vector3 destPos){
			Vector3 newPos = curPos;
			float distance = Vector3.Distance(curPos, destPos);
			if(distance > 2){
				float x0 = speed * (destPos.x - curPos.x)/(float)Math.Sqrt(distance);
				float y0 = speed * (destPos.y - curPos.y)/(float)Math.Sqrt(distance);
				float z0 = speed * (destPos.z - curPos.z)/(float)Math.Sqrt(distance);
				//d = v.t + (1/2).a.t^2
				float _speedX = x0 + this.xaccelerate*Time.deltaTime;
				float offsetX = _speedX * Time.deltaTime;
				
				
				float _speedY = y0/2 + this.gravity*Time.deltaTime;
				float offsetY = _speedY * Time.deltaTime;
				
				float _speedZ = z0 + this.zaccelerate * Time.deltaTime;
				float offsetZ = _speedZ * Time.deltaTime;
				
				Vector3 offset = new Vector3(offsetX, offsetY, offsetZ);
				newPos = curPos + offset;
			}
			return newPos;
		}
		
		/// <summary>
		/// With attackerInLeft false the x offset is +3, and with it true it is -3.
		/// </summary>
		private Vector3 calcDest(){
			if(this.focusObj == null){
				return Vector3.zero;
			}
			
			/*get the dest position*/
			//1.get the focus object's pos
			Vector3 focusObjPos = this.focusObj.transform.position;
			focusObjPos.z = focusObjPos.z+ (-2);
			focusObjPos.y = focusObjPos.y+1.5f;
			if(!this.attackerInLeft){
				focusObjPos.x = focusObjPos.x + 3;
			}else{
				focusObjPos.x = focusObjPos.x - 3;
			}
			return focusObjPos;
		}
		
		public void stopUpdate(){
			stop = true;
		}
		
		public void setTarget(GameObject go){
			this.target = go;
		}
		
		public void reset(){
			
			this.focusObj = null;
			this.stop = false;
			this.attackerInLeft = false;
			if(this.effect != null)
				UnityEngine.Object.Destroy(this.effect);
			MotionBlur blur = this.siteController.gameObject.GetComponent<MotionBlur>();
			if(blur != null){
				blur.enabled = false;
			}
			this.look = false;
		}
		
		/// <summary>
		/// Runs only when the controller and its bind object exist. The instance is parented to
		/// bind with zero local offset, identity rotation and unit scale, so it sits exactly on the
		/// bind point. It then goes to the Show layer and is kept so reset can destroy it.
		/// </summary>
		public void startEffect(){
			if(this.siteController != null && this.siteController.bind != null){
				GameObject go = Module<BattleModule>.Instance.LoadEffect("Prefabs/Effect/UI/jingtou_001");
				this.effect = UnityEngine.Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
				this.effect.transform.parent = this.siteController.bind.transform;
				this.effect.transform.localPosition = Vector3.zero;
				this.effect.transform.localRotation = Quaternion.identity;
				this.effect.transform.localScale = Vector3.one;
				Module<BattleModule>.Instance.PlayerMgr.changeGameObjectLayer(this.effect, "Show");
			}		
		}
	}
	
	/// <summary>
	/// Destination is 8 units to one side and 2 up from the focus with no z offset. The motion
	/// stops itself within 1 unit and keeps aiming at the setTarget object.
	/// </summary>
	internal class CameraGunMotion : ICameraMotion
	{
		private BattleCameraController siteController;
		private bool stop = false;
		private GameObject focusObj;
		private bool attackerInLeft;
		private float speed;
		private GameObject target;
		private GameObject effect;
		//重力加速度
		private float gravity = 9.8f;
		private float zaccelerate = 10;
		private float xaccelerate = -10;
		
		public CameraGunMotion(BattleCameraController site){
			this.siteController = site;
		}
		
		/// <summary>
		/// The first LookAt is replaced at once by aiming 1 unit below the focus pivot.
		/// </summary>
		public void focus(GameObject go, bool inLeft){
			this.stop = false;		
			this.focusObj = go;
			this.attackerInLeft = inLeft;
			
			siteController.transform.LookAt(this.focusObj.transform);
			//look at body
			Vector3 bodyPos = this.focusObj.transform.position;
			bodyPos.y = bodyPos.y-1;//lookat 底端
			this.siteController.transform.LookAt(bodyPos);
			
			
		}
		
		public void update(){
			// Only the stepping is skipped once stopped; the aim below still runs.
			if(!this.stop){
				Vector3 curPos = this.siteController.transform.position;
				Vector3 destPos = calcDest();
				
				
				//左边(attacker)僵直后计算位置
				if(destPos != Vector3.zero){
					if(!this.attackerInLeft){
						//不是攻击者时，慢慢移动
						this.speed = 10;
						this.xaccelerate = 0;
						Vector3 tempPos = move(curPos, destPos);
						this.siteController.transform.position = tempPos;
					}else{
						//是攻击者时快速移动
						if(curPos.x > destPos.x){
							this.speed = 100;
							this.xaccelerate = -10;
							Vector3 tempPos = move(curPos, destPos);
							this.siteController.transform.position = tempPos;
						}
					}
				}
				
			}
			//cal the focus pos
			if(this.target != null){
				Vector3 focusPos = this.target.transform.position;
				this.siteController.transform.LookAt(focusPos);
			}
		}
		
		public void stopUpdate(){
			stop = true;
		}
		
		/// <summary>
		/// Clearing target as well means the camera stops re-aiming after reset.
		/// </summary>
		public void reset(){
			
			this.focusObj = null;
			this.stop = false;
			this.attackerInLeft = false;
			this.target = null;
			if(this.effect != null)
				UnityEngine.Object.Destroy(this.effect);
		}
		
		private Vector3 calcDest(){
			if(this.focusObj == null){
				return Vector3.zero;
			}
			
			/*get the dest position*/
			//1.get the focus object's posistion
			Vector3 focusObjPos = this.focusObj.transform.position;
			focusObjPos.y = focusObjPos.y+2;
			
			if(!this.attackerInLeft){
				focusObjPos.x = focusObjPos.x + 8;
			}else{
				focusObjPos.x = focusObjPos.x - 8;
			}
			return focusObjPos;
		}
		
		private Vector3 move(Vector3 curPos, Vector3 destPos){
			Vector3 newPos = curPos;
			float distance = Vector3.Distance(curPos, destPos);
			// Reaching the 1-unit threshold sets stop, freezing the position until focus clears
			// the flag. When the left-side branch skips move, stop is never set here.
			if(distance > 1){
				float x0 = speed * (destPos.x - curPos.x)/(float)Math.Sqrt(distance);
				float y0 = speed * (destPos.y - curPos.y)/(float)Math.Sqrt(distance);
				float z0 = speed * (destPos.z - curPos.z)/(float)Math.Sqrt(distance);
				//d = v.t + (1/2).a.t^2
				float _speedX = x0 + this.xaccelerate*Time.deltaTime;
				float offsetX = _speedX * Time.deltaTime;
				
				
				float _speedY = y0/2 + this.gravity*Time.deltaTime;
				float offsetY = _speedY * Time.deltaTime;
				
				float _speedZ = z0 + this.zaccelerate * Time.deltaTime;
				float offsetZ = _speedZ * Time.deltaTime;
				
				Vector3 offset = new Vector3(offsetX, offsetY, offsetZ);
				newPos = curPos + offset;
			}else{
				stop = true;
			}
			return newPos;
		}
		
		public void setTarget(GameObject go){
			this.target = go;
		}
		
		public void startEffect(){
			if(this.siteController != null && this.siteController.bind != null){
				GameObject go = Module<BattleModule>.Instance.LoadEffect("Prefabs/Effect/UI/jingtou_003");
				this.effect = UnityEngine.Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
				this.effect.transform.parent = this.siteController.bind.transform;
				this.effect.transform.localPosition = Vector3.zero;
				this.effect.transform.localRotation = Quaternion.identity;
				this.effect.transform.localScale = Vector3.one;
				Module<BattleModule>.Instance.PlayerMgr.changeGameObjectLayer(this.effect, "Show");
			}
		}
	}
	
	/// <summary>
	/// 设置该摄像机的在攻击场景下的移动锁。
	/// </summary>
	internal class CameraTopMotion : ICameraMotion
	{
		private BattleCameraController siteController;
		private bool stop = false;
		private GameObject focusObj;
		private GameObject effect;
		private bool attackerInLeft;
		private float speed;
		/// <summary>
		/// Keeps the object passed to focus; the camera aims at a scene object chosen by side
		/// instead.
		/// </summary>
		private GameObject attacker;
		//重力加速度
		private float gravity = -9.8f;
		/// <summary>
		/// gravity is negative in this class, so the fixed vertical term pulls each step down, not
		/// up.
		/// </summary>
		private float zaccelerate = 10;
		private float xaccelerate = -10;
		
		public CameraTopMotion(BattleCameraController site){
			this.siteController = site;
		}
		
		/// <summary>
		/// The aim object is looked up by name, "13" when attackerInLeft is false and "4" when
		/// true. The lookup must find it, since its transform is used at once.
		/// </summary>
		public void focus(GameObject go, bool inLeft){
			this.attacker = go;
			this.stop = false;		//此处暂不转移摄像机
			this.attackerInLeft = inLeft;
			if(!this.attackerInLeft){
				this.focusObj = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("13");
			}else{
				this.focusObj = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("4");
			}
			this.siteController.transform.LookAt(this.focusObj.transform);
			Camera cameraComponent = this.siteController.gameObject.GetComponent<Camera>();
			cameraComponent.fieldOfView = 60;
			
		}
		
		/// <summary>
		/// The destination is a fixed point in the camera parent's local space: (1,4,1), or
		/// (-9,4.5,-3) when attackerInLeft is true. It becomes a world point through the parent's
		/// localToWorldMatrix, and w = 1 applies the parent's translation. The controller transform
		/// needs a parent. The focus only decides whether a destination exists, not where it is.
		/// </summary>
		private Vector3 calcDest(){
			if(this.focusObj == null){
				return Vector3.zero;
			}
			Vector4 tempPos = new Vector4(1,4,1,1);
			Matrix4x4 matrix =  this.siteController.transform.parent.localToWorldMatrix;
 
			tempPos = matrix*tempPos;
			if(this.attackerInLeft){
				tempPos = new Vector4(-9, 4.5f, -3, 1);
				tempPos = matrix*tempPos;
			}
			return (Vector3)tempPos;
		}
		
		public void update(){
			if(this.stop){
				return;
			}
			Vector3 curPos = this.siteController.transform.position;
			if(curPos.y < 20){
				Debug.Log("d");
			}
			
			Vector3 destPos = calcDest();
			
			//左边(attacker)僵直后计算位置
			if(destPos != Vector3.zero){
				if(!this.attackerInLeft){
					//不是攻击者时，慢慢移动
					this.speed = 10;
					this.xaccelerate = 0;
					Vector3 tempPos = move(curPos, destPos);
					this.siteController.transform.position = tempPos;
				}else{
					//是攻击者时快速移动
					if(curPos.x > destPos.x){
						this.speed = 100;
						this.xaccelerate = -10;
						Vector3 tempPos = move(curPos, destPos);
						this.siteController.transform.position = tempPos;
					}
				}
			}
			//cal the focus pos
			if(this.focusObj != null ){
				Vector3 focusPos = this.focusObj.transform.position;
				this.siteController.transform.LookAt(focusPos);
			}
		}
		
		public void stopUpdate(){
			stop = true;
		}
		
		/// <summary>
		/// stop is left as it was; with focusObj cleared, update neither moves nor aims.
		/// </summary>
		public void reset(){
			
			this.focusObj = null;
			this.attackerInLeft = false;
			if(this.effect != null)
				UnityEngine.Object.Destroy(this.effect);
		}
		
		/// <summary>
		/// Within 1 unit the position is held, but stop is never set, so update keeps running each
		/// frame.
		/// </summary>
		private Vector3 move(Vector3 curPos, Vector3 destPos){
			Vector3 newPos = curPos;
			float distance = Vector3.Distance(curPos, destPos);
			if(distance > 1){
				float x0 = speed * (destPos.x - curPos.x)/(float)Math.Sqrt(distance);
				float y0 = speed * (destPos.y - curPos.y)/(float)Math.Sqrt(distance);
				float z0 = speed * (destPos.z - curPos.z)/(float)Math.Sqrt(distance);
				//d = v.t + (1/2).a.t^2
				float _speedX = x0 + this.xaccelerate*Time.deltaTime;
				float offsetX = _speedX * Time.deltaTime;
				
				
				float _speedY = y0/2 + this.gravity*Time.deltaTime;
				float offsetY = _speedY * Time.deltaTime;
				
				float _speedZ = z0 + this.zaccelerate * Time.deltaTime;
				float offsetZ = _speedZ * Time.deltaTime;
				
				Vector3 offset = new Vector3(offsetX, offsetY, offsetZ);
				newPos = curPos + offset;
			}
			return newPos;
		}
		
		/// <summary>
		/// This motion keeps no target, so the call is ignored.
		/// </summary>
		public void setTarget(GameObject go){

		}
		
		/// <summary>
		/// . 使用头顶的镜头组件特效，需要添加到lookpoint上
		/// </summary>
		public void startEffect(){
			if(this.siteController != null && this.siteController.bind != null){
				GameObject go = Module<BattleModule>.Instance.LoadEffect("Prefabs/Effect/UI/jingtou_002");
				this.effect = UnityEngine.Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
				this.effect.transform.parent = this.siteController.bind.transform;
				this.effect.transform.localPosition = Vector3.zero;
				this.effect.transform.localRotation = Quaternion.identity;
				this.effect.transform.localScale = Vector3.one;
				Module<BattleModule>.Instance.PlayerMgr.changeGameObjectLayer(this.effect, "Show");
			}
		}
	}
}
