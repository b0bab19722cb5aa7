using UnityEngine;

/// <summary>
/// The arena screen ("ArenaUI"); IsArenaPK marks that the fight now running is its ranking PK.
/// </summary>
public class ArenaUI : MonoBehaviour
{
	public static ArenaUI Instance;

	public bool IsArenaPK { get; set; }

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public bool Opened()
	{
		UIBlock block = GetComponent<UIBlock>();
		return block.Opened;
	}
}
