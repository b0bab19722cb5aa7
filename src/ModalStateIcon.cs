/*
 * Spins Rotate about z at 288 degrees per second, one full turn every 1.25 s.
 */
using UnityEngine;

public class ModalStateIcon : MonoBehaviour
{
	public  Transform Rotate;
	private float _rotate;

	void Update()
	{ 		
		_rotate = _rotate + Time.deltaTime * 360 / 5 * 4;
		if(_rotate > 360)
		{
			_rotate = _rotate - 360;
		}
		
		Rotate.localRotation = Quaternion.Euler(0,0,-_rotate);

	}

}
