using UnityEngine;

/// <summary>
/// The root of a loaded battle scene: its children are the position markers the fighters stand on.
/// </summary>
public class BattleSceneRoot : MonoBehaviour
{
	public static BattleSceneRoot Instance;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}
}
