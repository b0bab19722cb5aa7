/*
 * Component holding a public reference to the camera used for UI.
 */
using UnityEngine;

public class GUIRoot : MonoBehaviour
{
	public Camera UICamera;
}
