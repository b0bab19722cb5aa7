/*
 * Base for periodic dev readouts: subclasses sample every frame in RefreshInfo and publish through
 * ShowInfo once per updateInterval.
 */
using UnityEngine;
/// <summary>
/// Dev info.
/// </summary>
public class DevInfo : MonoBehaviour {
		
	public UILabel infoLabel;
	
	private float updateInterval = 0.5f;
	
	private float timeleft; 
	
	void Start()
	{
		// Without a label there is nothing to show, so the component turns itself off and Update
		// never runs.
		if (!infoLabel)
		{
			enabled = false;
			return;	
		}
		
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		RefreshInfo();
		if (timeleft <= 0f)
		{
			ShowInfo();
			timeleft = updateInterval;
		}
	}
	
	protected virtual void RefreshInfo()
	{		
	}
	
	protected virtual void ShowInfo()
	{	
	}
}
