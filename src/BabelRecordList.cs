using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules;
using CProto;

/// <summary>
/// This component has no behaviour; its Start and Update methods are empty.
/// </summary>
public class BabelRecordList : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
