using UnityEngine;

public class DailyGoalBtn : MonoBehaviour 
{
	public static DailyGoalBtn Instance = null;
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public UISprite Background;
	public UILabel Label;
	public BoxCollider Collider;
	/// <summary>
	/// Toggles the sprite, label and collider together, so a hidden button can't be clicked even
	/// though its GameObject stays active.
	/// </summary>
	public void Show(bool show)
	{
		Background.enabled = show;
		Label.enabled = show;
		Collider.enabled = show;
	}
}
