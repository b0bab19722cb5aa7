using UnityEngine;

/// <summary>
/// Plays its clip once through AudioManager when the object starts; the returned control is not
/// kept.
/// </summary>
public class SoundEffect : MonoBehaviour
{
	public AudioClip audioClip;
	public bool loop = false;
	public float delay = 0;
	public float volume = 1;
	public float pitch = 1;

	void Start()
	{
		AudioManager.Instance.PlayEffect(audioClip, delay, loop, volume, pitch);
	}
}
