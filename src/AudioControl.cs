using UnityEngine;

/// <summary>
/// Wraps one AudioSource; self-terminates one-shot clips, repeats or loops repeatable ones, and
/// drives volume from fade curves.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioControl : MonoBehaviour
{
	public bool repeatable = false;
	public float repeatInterval = 0;
	public bool fadeEffect = false;
	public AnimationCurve fadeIn;
	public AnimationCurve fadeOut;

	private AudioSource _source;
	private float _startTime = 0;
	private float _stopTime = 0;

	void Awake()
	{
		_source = audio;
	}

	void Start()
	{
		if (_source.clip != null)
		{
			// One-shot clips are handed back to AudioManager half a second after they end, e.g. a
			// 2 s clip at 2.5 s.
			if (!repeatable) 
				Invoke("Terminate", _source.clip.length + 0.5f);
			else 
			{
				// A zero interval loops natively; otherwise the clip is played once more after
				// length plus interval, not on every cycle.
				if (repeatInterval == 0)
					_source.loop = true;
				else
					Invoke("Play", _source.clip.length + repeatInterval);
			}
		}
	}

	void Update()
	{
		if (fadeEffect) 
		{
			// A zero time means "not set", so fade-in wins while playing and fade-out applies only
			// after Stop clears _startTime.
			if (_startTime != 0)
				_source.volume = fadeIn.Evaluate(Time.realtimeSinceStartup - _startTime);
			else if (_stopTime != 0)
				_source.volume = fadeOut.Evaluate(Time.realtimeSinceStartup - _stopTime);
		}
	}

	public AudioSource Source
	{
		get { return _source; }
	}

	public void Play(float delay)
	{
		CancelInvoke();

		if (delay == 0)
			_source.Play();
		else
		{
			_source.Stop();
			Invoke("Play", delay);
		}

		// With a delay the fade-in start is pushed into the future, so the curve is evaluated at a
		// negative time until then.
		_startTime = Time.realtimeSinceStartup + delay;
	}

	public void Stop()
	{
		// Destruction waits for the time of the last fade-out key so the fade can finish; without
		// fading or keys it is immediate.
		float length = fadeEffect ? (fadeOut.length != 0 ? fadeOut[fadeOut.length-1].time : 0) : 0;
		Destroy(gameObject, length);

		_startTime = 0;
		_stopTime = Time.realtimeSinceStartup;
	}

	void Play()
	{
		_source.Play();
	}

	void Terminate()
	{
		AudioManager.Instance.Terminate(this);
	}
}
