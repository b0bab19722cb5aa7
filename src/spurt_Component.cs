/*
 * Unity component that owns a spurt instance and forwards Awake, Start, OnEnable, OnDisable,
 * Update and OnDestroy to it. Awake hooks its events and sets this GameObject as its parent.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[AddComponentMenu("uScript/Graphs/spurt")]
public class spurt_Component : uScriptCode
{
	public spurt ExposedVariables = new spurt();
private void Awake()
{
	this.useGUILayout = false;
	ExposedVariables.Awake();
	ExposedVariables.SetParent(gameObject);

	// When the runtime version does not match, it logs an error, drops the graph and pauses the
	// editor.
	if ("1.CMR" != uScript_MasterComponent.Version)
	{
			uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
			ExposedVariables = null;
			Debug.Break();
	}
}
private void Start()
{
	ExposedVariables.Start();
}
private void OnEnable()
{
	ExposedVariables.OnEnable();
}
private void OnDisable()
{
	ExposedVariables.OnDisable();
}
private void Update()
{
	ExposedVariables.Update();
}
private void OnDestroy()
{
	ExposedVariables.OnDestroy();
}
}
