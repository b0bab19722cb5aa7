/*
 * Keeps the most recently awakened HUD root in static go.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/HUD Root")]
public class HUDRoot : MonoBehaviour
{
	public static GameObject go;

    void Awake() { go = gameObject; }
}
