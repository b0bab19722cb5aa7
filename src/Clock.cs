/*
 * Turns three clock hands to the local system time, updating only when the hour, minute or second
 * changes; the -1 starting values force an update on the first frame.
 */
using System;
using UnityEngine;

public class Clock : MonoBehaviour 
{
    public Transform HourHand;
    public Transform MinuteHand;
    public Transform SecondHand;
	public float HourRotateOffset;
	public float MinuteRotateOffset;
	public float SecondRotateOffset;
	
	private int _hour = -1;
	private int _minute = -1;
	private int _second = -1;

    void Update()
    {
        int hour = DateTime.Now.Hour;
        int minute = DateTime.Now.Minute;
        int second = DateTime.Now.Second;

        if (hour != _hour || minute != _minute || second != _second)
        {
            _hour = hour;
            Vector3 euler = Vector3.zero;
            // Hands turn about local y. At 3:30:30 the hour hand is at 90 + 15 = 105 degrees, the
            // minute hand at 180 + 3 = 183 and the second hand at 180, each plus its offset. Hours
            // 12 to 23 add one full turn, which lands at the same angle.
            euler.y = hour / 12f * 360f + minute / 2f + HourRotateOffset;
            HourHand.localRotation = Quaternion.Euler(euler);
            _minute = minute;
            euler.y = minute / 60f * 360f + second / 10f + MinuteRotateOffset;
            MinuteHand.localRotation = Quaternion.Euler(euler);
            _second = second;
            euler.y = second / 60f * 360f + SecondRotateOffset;
            SecondHand.localRotation = Quaternion.Euler(euler);
        }
    }
}
