/*
 * Keeps its GameObject alive across scene loads from Awake onward.
 */
using UnityEngine;
/// <summary>
/// 对象在场景转换的时候不被删除
/// </summary>
public class NotDestroyObject : MonoBehaviour {
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
