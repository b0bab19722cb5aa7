/*
 * Moves the object along world x every frame at speed in direction direct. Once it leaves the
 * range -10 to 10, it jumps to the opposite edge. It can also drag a bound camera to its x.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	
	public float speed;						//角色速度
	public int direct;						//运行方向1或者-1	
	public bool controlCam;					//是否控制摄像机
	public GameObject bindCamera;			//摄像机绑定
	private float moveRang = 10;			//移动范围
	
	// Use this for initialization
	void Start ()
	{		

	}
	
	// Update is called once per frame
	void Update ()
	{		
		// Movement is scaled by frame time: speed 2 at 0.02 s per frame moves 0.04 units.
		float temp = direct * speed * Time.deltaTime;		
		transform.Translate(Vector3.right * temp, Space.World);		
		if(direct == 1)					//等于1表示角色向右移动
		{
			if(transform.position.x > moveRang)
			{				
				transform.position = new Vector3(-1 * moveRang,transform.position.y,transform.position.z);
			}
		}
		else
		{
			if(transform.position.x < -1 * moveRang)
			{				
				transform.position = new Vector3(moveRang,transform.position.y,transform.position.z);
			}
		}
		
		//移动摄像机
		if(controlCam)	{
			// Only x follows the object; the camera's y and z stay unchanged.
			bindCamera.transform.position = new Vector3(transform.position.x,bindCamera.transform.position.y,bindCamera.transform.position.z);	
		}
	}
}
