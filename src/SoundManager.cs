using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the sound effects at the effects volume. Nothing is heard; a sound counts as played once
/// its delay has passed, and the last one is kept.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private class PendingSound
	{
		public string name;
		public float time;
		public float volume;
	}

	private static SoundManager currentManager;

	private float effectsVolume = 1f;
	private List<PendingSound> pending = new List<PendingSound>();
	private string lastSound;
	private float lastVolume;

	public static SoundManager GetSoundManager()
	{
		return currentManager;
	}

	public float EffectsVolume
	{
		get { return effectsVolume; }
		set { effectsVolume = Mathf.Min(1f, Mathf.Max(0f, value)); }
	}

	/// <summary>
	/// The last sound played and the volume it played at, after the effects volume.
	/// </summary>
	public string LastSound
	{
		get { return lastSound; }
	}

	public float LastVolume
	{
		get { return lastVolume; }
	}

	private void Awake()
	{
		currentManager = this;
	}

	private void OnDestroy()
	{
		if (currentManager == this)
		{
			currentManager = null;
		}
	}

	public void PlaySound(string _name, float _delay, float _volume)
	{
		PendingSound sound = new PendingSound();
		sound.name = _name;
		sound.time = Time.time + _delay;
		sound.volume = _volume;
		pending.Add(sound);
	}

	private void Update()
	{
		foreach (PendingSound sound in pending.ToArray())
		{
			if (sound.time <= Time.time)
			{
				pending.Remove(sound);
				lastSound = sound.name;
				lastVolume = sound.volume * effectsVolume;
			}
		}
	}
}
