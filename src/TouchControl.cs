/*
 * Moves this object's camera from touch input: one finger pans along world x, and two fingers step
 * the z position to zoom. The last pair of finger positions is kept between frames, so each
 * two-finger move can be compared with the previous one.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour
{
	
	Vector2 oldPosition1;
	Vector2 oldPosition2;
	
	//PC端========================================
	Vector2 mouseDown;
	Vector2 mouseUp;
	
	
	void Update ()
	{
		if (Input.touchCount == 1) //单点触摸， 水平上下拖动相机
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				
				//监听触摸移动事件
				Vector3 moveDistinant = new Vector3(Input.GetTouch(0).deltaPosition.x * (-1.0f), Input.GetTouch(0).deltaPosition.y,
				-1.0f * gameObject.transform.position.z);
				
				// Projecting both the negated delta and the origin at the same depth, then
				// subtracting, gives the world-space pan for the finger movement.
				Vector3 moveZero = new Vector3(0f, 0f, -1.0f * gameObject.transform.position.z);
				moveDistinant = camera.ScreenToWorldPoint(moveDistinant);
				moveZero = camera.ScreenToWorldPoint(moveZero);
				
				
				transform.position = new Vector3(transform.position.x + (moveDistinant.x - moveZero.x), transform.position.y, transform.position.z);
			}
		}
		else if (Input.touchCount == 2) //多点触屏下 实现相机缩放
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				
				
				Vector2 tempPosition1 = Input.GetTouch(0).position;
				Vector2 tempPosition2 = Input.GetTouch(1).position;
				
				// All-zero stored positions mean there is no earlier sample, so the first
				// two-finger frame only records positions.
				if (oldPosition1.x != 0 || oldPosition1.y != 0 || oldPosition2.x != 0 || oldPosition2.y != 0)
				{
					if (IsEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
					{
						// Each frame moves z by 0.005, kept roughly between 0.5 and 1.4; a single
						// step can overshoot a limit slightly.
						if (transform.position.z > 0.5f)
						{
							transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.005f);
						}
						
					}
					else if (transform.position.z < 1.4f)
					{				
						transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.005f);
					}					
				}
				
				oldPosition1 = tempPosition1;
				oldPosition2 = tempPosition2;					
			}
			
		}
	}
	/// <summary>
	/// Compares the finger distance before and after the move; for example, 100 to 120 returns
	/// true, and equal distances return false.
	/// </summary>
	bool IsEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
	{
		//函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
		
		float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
		float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

		if (leng1 < leng2)
		{
			//放大手势
			return true;		
		}
		else
		{
			//缩小手势		
			return false;
		}    
	}	
}
