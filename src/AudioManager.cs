using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.GameSettingModule;

/// <summary>
/// Owns the single music track and the list of live effects; every sound is a fresh AudioHost
/// instance parented here.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Instance;

	static string _effectPrefix = "Audio/Effect/";
	static string _musicPrefix = "Audio/Music/";

	public GameObject audioHostPrefab;

	private AudioControl _music;
	private List<AudioControl> _effectList = new List<AudioControl>();

	void Awake()
	{
		// The last AudioManager to wake becomes Instance.
		Instance = this;
	}

	public float Volume
	{
		get { return AudioListener.volume; }
		set { AudioListener.volume = value; }
	}

	public void MuteEffect(bool mute)
	{
		foreach (AudioControl sound in _effectList) 
		{
			MuteSound(sound, mute);
		}
	}

	public void MuteMusic(bool mute)
	{
		MuteSound(_music, mute);
	}

	public void Vibrate()
	{
		Handheld.Vibrate();
	}

	public AudioControl PlayEffect(string effect, bool loop = false, float volume = 1, float pitch = 1)
	{
		// Returns null when the clip is not found under the effect prefix.
		AudioClip clip = ResourceMgr.Load(_effectPrefix + effect) as AudioClip;
		if (clip != null) return PlayEffect(clip, 0, loop, volume, pitch);
		return null;
	}

	public AudioControl PlayEffect(AudioClip effect, float delay = 0, bool loop = false, float volume = 1, float pitch = 1)
	{
		AudioControl sound = PlaySound(effect);
		if (sound != null)
		{
			_effectList.Add(sound);
			sound.repeatable = loop;
			sound.Source.volume = volume;
			sound.Source.pitch = pitch;
			// Effects get priority 255 (lowest) and music 0 (highest), so effects are dropped
			// first when voices run out.
			sound.Source.priority = 255;
			// Mute follows the settings only once the settings module exists; before that sounds
			// start unmuted.
			if (Module<GameSettingModule>.Instance != null)
			{
				sound.Source.mute = !Module<GameSettingModule>.Instance.Effect;
			}
			sound.Play(delay);
		}

		return sound;
	}

	public void PlayMusic(string music, float delay = 0, float volume = 1, float pitch = 1)
	{
		// Any current music is stopped (and faded out) before the new track starts, even if the
		// new clip fails to load.
		Terminate(_music);

		AudioClip clip = ResourceMgr.Load(_musicPrefix + music) as AudioClip;
		if (clip != null)
		{
			_music = PlaySound(clip);
			if (_music != null)
			{
				_music.repeatable = true;
				_music.fadeEffect = true;
				_music.Source.volume = volume;
				_music.Source.pitch = pitch;
				_music.Source.priority = 0;
				if (Module<GameSettingModule>.Instance != null)
				{
					_music.Source.mute = !Module<GameSettingModule>.Instance.Music;
				}
				_music.Play(delay);
			}
		}
	}

	public void TerminateMusic()
	{
		Terminate(_music);
	}

	public void TerminateEffects()
	{
		// Terminate removes the item from the list, so taking index 0 repeatedly empties it; an
		// item not removed would loop forever.
		while (_effectList.Count > 0)
		{
			Terminate(_effectList[0]);
		}
	}

	/// <summary>
	/// Null and unknown sounds are ignored; a sound is stopped only if this manager still tracks
	/// it, so a second call is a no-op.
	/// </summary>
	public void Terminate(AudioControl sound)
	{
		if (sound != null)
		{
			if (_music == sound)
			{
				_music = null;
				sound.Stop();
			}
			else if (_effectList.Remove(sound))
			{
				sound.Stop();
			}
		}
	}

	AudioControl PlaySound(AudioClip sound)
	{
		AudioControl audio = null;

		if (sound != null)
		{
			// The host prefab is loaded lazily once if not assigned in the inspector.
			if (!audioHostPrefab)
			{
				audioHostPrefab = ResourceMgr.Load("Prefabs/AudioHost") as GameObject;
			}
			GameObject cpsm = Instantiate(audioHostPrefab) as GameObject;
			if (cpsm != null)
			{
				cpsm.name = sound.name;
				cpsm.transform.parent = this.transform;
				audio = cpsm.GetComponent<AudioControl>();
				// Returns null if the prefab instance has no AudioControl.
				if (audio != null) audio.Source.clip = sound;
			}
		}

		return audio;
	}

	void MuteSound(AudioControl sound, bool mute)
	{
		if (sound != null)
		{
			sound.Source.mute = mute;
		}
	}
}
