/*
 * Shows a remaining time as an hh:mm:ss label and turns a pointer by the share of time used since
 * the largest seconds value seen. RefreshTime updates both; ResetTime zeroes the stored start so
 * the next refresh sets a new one.
 */
using UnityEngine;

public class TimeDisplay : MonoBehaviour 
{
	public Transform timePointer;
	public UILabel timeLabel;
	private int _startTime;
	
	void PointControl( int seconds)
	{
		if (seconds < 0)
			seconds = 0;
		// _startTime keeps the largest value since reset. Example: start 100, now 25 gives
		// (100-25)/100*360 = 270, plus 90 = 360 degrees.
		if (_startTime <= seconds)
			_startTime = seconds;
		
		float angle = _startTime;
		float euler;
		
		if (angle <= 0)
			euler = 0;
		else 
			euler = (angle - seconds) / angle * 360;
		// 时间指针指向一定的角度 
		timePointer.localEulerAngles = new Vector3(0,0,euler) + new Vector3(0,0,90);
	}
	void TimeCountDown( int seconds)
	{
		if (seconds < 0)
			seconds = 0;
		int hour = seconds / 3600;
		int minute = (seconds % 3600) / 60;
		int second = seconds % 60;
		string time = string.Format("{0:D2}:{1:D2}:{2:D2}",hour,minute,second);
		
		timeLabel.text = time;
	}
	//刷新时间
	public void RefreshTime( int seconds)
	{
		TimeCountDown(seconds);
		PointControl(seconds);
	}
	//重置时间 
	public void ResetTime()
	{
		timePointer.localEulerAngles = new Vector3(0, 0, 90);
		_startTime = 0;
		timeLabel.text =   string.Format("{0:D2}:{1:D2}:{2:D2}",0,0,0);
	}
	
	
	void Start () 
	{
		
	}

	void Update () 
	{

	}
}
