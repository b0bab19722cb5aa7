/*
 * Shows a chat message as a banner for 30 seconds, then hides it. Awake stores the instance for
 * callers of ShowMsg, and Update hides the banner after the deadline.
 */
using Assets.GameLogic.GameModules.ChatModule;
using UnityEngine;

public class Trumpet : MonoBehaviour {
	public static Trumpet Instance;
	public UISlicedSprite Background;
	public UILabel Label;
	public UISlicedSprite SlicedSprite;
	private float _toTime = 0;

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}

	public void ShowMsg(ChatMessage msg) {
		string str = null;
		str = "[FEF646][" + msg.name + "]:[FEFA92]" + msg.content;
		Label.text = str;
		// Real time ignores time scaling, and each new message restarts the 30 seconds.
		_toTime = Time.realtimeSinceStartup + 30;
		gameObject.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update () {
		var current = Time.realtimeSinceStartup;
		// Update stops once the object is inactive, so the check resumes only after ShowMsg
		// reactivates it.
		if (current > _toTime) {
			gameObject.SetActiveRecursively(false);
		}
	}
}
