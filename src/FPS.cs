/*
 * Shows average frames per second by overriding the DevInfo hooks to sum per-frame rates and print
 * their mean each interval.
 */
using UnityEngine;
/// <summary>
/// FPS.
/// </summary>
public class FPS : DevInfo {
	
	public static FPS Instance;
		
	private float accum   = 0f;
	
	private int   frames  = 0;

	void Awake()
	{
		Instance = this;	
	}
	
	public void Show(bool show)
	{
		infoLabel.enabled = show;
		enabled = show;
	}
	
	protected override void RefreshInfo()
	{
		// Dividing timeScale by deltaTime gives this frame's rate; for example, deltaTime 0.02 at
		// scale 1 adds 50.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
	}
	
	protected override void ShowInfo ()
	{
		infoLabel.text = "FPS: " + (accum / frames).ToString("f2");
		accum = 0f;
		frames = 0;
	}
}
