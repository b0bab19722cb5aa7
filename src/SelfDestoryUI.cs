/*
 * Destroys its own GameObject whenever DestoryMe is called by name.
 */
using UnityEngine;

public class SelfDestoryUI : MonoBehaviour {

	void DestoryMe()
    {
        Destroy(gameObject);
    }
}
