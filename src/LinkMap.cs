/*
 * Scene component holding a map's settings: PVE or PVP type, a viewport point, ambient, fog, flare
 * and halo values, and the current and default PVE battle map names.
 */
using UnityEngine;

public class LinkMap : MonoBehaviour
{
	public enum Type
	{
		PVE = 0,
		PVP,
	}
	/// <summary>
	/// Defaults to the viewport centre.
	/// </summary>
	public Vector3 viewportPoint = new Vector3(.5f, .5f, 0.0f);
    public Color ambientLight;
    public float flareStrength;
    public bool fog;
    public Color fogColor;
    public float fogDensity;
    public float fogEndDistance;
    public FogMode fogMode;
    public float fogStartDistance;
    public float haloStrength;
    
    public Type type = Type.PVE;
    
    public string curBattleMap = string.Empty;	// 当前PVE战斗地图
    public string defaultBattleMap = string.Empty;		// 默认PVE战斗地图
}
