/*
 * Reads Unity touches into a reused TouchEx struct with z set to 0, and filters out small
 * movement. Horizontal and vertical motion are filtered separately. A Moved touch whose motion is
 * filtered out entirely is reported as Stationary.
 */
using UnityEngine;

namespace Assets.Core.Helper
{
public static class InputEx
{
	static TouchEx _touchex;
	
	public struct TouchEx
	{
		public Vector3 deltaPosition;
		public int fingerId;
		public TouchPhase phase;
		public Vector3 position;
		public int tapCount;
	}
	
	public static int exTouchCount()
	{
		return Input.touchCount;
	}
	
	public static TouchEx exGetTouch(int index)
	{
		Touch touch = Input.GetTouch(index);
        _touchex.deltaPosition.Set(touch.deltaPosition.x, touch.deltaPosition.y, 0f);
		_touchex.fingerId = touch.fingerId;
		_touchex.phase = touch.phase;
        _touchex.position.Set(touch.position.x, touch.position.y, 0f);
		_touchex.tapCount = touch.tapCount;

		// Dead zone: a delta of up to 4 is zeroed, and up to 6 on screens wider than 900. For
		// example, (5,3) becomes (0,0) at width 1080, so Moved turns Stationary, but stays (5,0)
		// and Moved at width 800.
		if (Mathf.Abs(_touchex.deltaPosition.x) <= 4.0f)
		{
			_touchex.deltaPosition.x = 0.0f;
		}
		else if (Mathf.Abs(_touchex.deltaPosition.x) <= 6.0f && Screen.width > 900 )
		{
			_touchex.deltaPosition.x = 0.0f;
		}
        if (Mathf.Abs(_touchex.deltaPosition.y) <= 4.0f)
		{
			_touchex.deltaPosition.y = 0.0f;
		}
		else if (Mathf.Abs(_touchex.deltaPosition.y) <= 6.0f && Screen.width > 900)
		{
			_touchex.deltaPosition.y = 0.0f;
		}
        if (_touchex.phase == TouchPhase.Moved && _touchex.deltaPosition.x == 0.0f && _touchex.deltaPosition.y == 0.0f)
		{
			_touchex.phase = TouchPhase.Stationary;
		}
        return _touchex;
	}
}

}
