using UnityEngine;

/// <summary>
/// The drama's stage screen (the UI block a drama opens by its DramaData.stageName); the tutorial guide
/// stands aside while it is open.
/// </summary>
public class OperaUI : MonoBehaviour
{
	public static OperaUI Instance;

	void Awake()
	{
		Instance = this;
	}

	public bool Opened()
	{
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}
}
