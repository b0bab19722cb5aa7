/*
 * Serializable record that pairs a checker map with a battle map and holds the battle's lighting
 * and fog settings.
 */
using System;
using UnityEngine;

[Serializable]
public class BattleSceneLoadingData
{
    public string strCheckerMap;
    public string strBattleMap;

    
	public Color ambientLight;
	public float flareStrength;
	public bool fog;
	public Color fogColor;
	public float fogDensity;
	public float fogEndDistance;
	public FogMode fogMode;
	public float fogStartDistance;
	public float haloStrength;

}
