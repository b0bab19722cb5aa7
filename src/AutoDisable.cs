/// <summary>
/// Counts down timeToDisable seconds from each enable or Refresh, then deactivates the object tree
/// and calls onDisableEvent; Refresh restarts the countdown.
/// </summary>
public class AutoDisable : UnityEngine.MonoBehaviour {
    public delegate void OnDisableEvent();
    public OnDisableEvent onDisableEvent;
    public float timeToDisable = 1.0f;
    private float _timeLeft = 0.0f;
    void OnEnable() {
        Refresh();
    }

	
	// Update is called once per frame
	void Update () {
		_timeLeft -= UnityEngine.Time.deltaTime;
		if (_timeLeft <= 0.0f) {
			gameObject.SetActiveRecursively(false);
			if (onDisableEvent != null) {
				onDisableEvent();
			}
		}
	}
	
	public void Refresh() {
		_timeLeft = timeToDisable;
	}
}
