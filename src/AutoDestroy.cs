/*
 * Destroys its GameObject delayTime seconds after Start; zero means never.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	public float delayTime;
	
	void Start () {
		if(delayTime != 0)
			Destroy(gameObject, delayTime);
	}
}
