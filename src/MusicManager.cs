using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the music tracks, their volumes and the global music volume across scenes. Tracks are
/// named, loaded, started, faded and destroyed as the Music events ask; no sound is produced.
/// A track's length is unknown without its clip, so a track plays until it is replaced.
/// </summary>
public class MusicManager : MonoBehaviour
{
	public class MusicTrack
	{
		public string name;
		public float volume;
		public bool playing;
		public bool loop = true;
		public bool destroyAfterFade;
		public float fadeFrom;
		public float fadeTo;
		public float fadeTime;
		public float fadeElapsed = -1f;
	}

	private class DelayedAction
	{
		public float time;
		public Action action;
	}

	private static MusicManager currentManager;

	private float volume = 1f;
	private bool newProfile;
	private List<MusicTrack> tracks = new List<MusicTrack>();
	private List<string> tracksAtEnd;
	private float tracksAtEndVolume = 1f;
	private List<DelayedAction> delayedActions = new List<DelayedAction>();

	public static MusicManager GetMusicManager()
	{
		return currentManager;
	}

	/// <summary>
	/// Global music volume from 0 to 1.
	/// </summary>
	public float Volume
	{
		get { return volume; }
		set { volume = Mathf.Min(1f, Mathf.Max(0f, value)); }
	}

	/// <summary>
	/// Set while a new profile is being made, so the next kingdom load skips the theme intro.
	/// </summary>
	public bool createNewProfile
	{
		get { return newProfile; }
		set { newProfile = value; }
	}

	/// <summary>
	/// Tracks in play order, tracks fading out before removal excluded.
	/// </summary>
	public List<MusicTrack> Tracks
	{
		get { return tracks.FindAll(t => !t.destroyAfterFade); }
	}

	/// <summary>
	/// The tracks queued to replace the current ones when they end, or null.
	/// </summary>
	public List<string> TracksAtEnd
	{
		get { return tracksAtEnd; }
	}

	private void Awake()
	{
		currentManager = this;
		DontDestroyOnLoad(gameObject);
	}

	private void OnDestroy()
	{
		if (currentManager == this)
		{
			currentManager = null;
		}
	}

	private void Update()
	{
		foreach (DelayedAction delayed in delayedActions.ToArray())
		{
			if (delayed.time <= Time.time)
			{
				delayedActions.Remove(delayed);
				delayed.action();
			}
		}
		foreach (MusicTrack track in tracks.ToArray())
		{
			if (track.fadeElapsed < 0f)
			{
				continue;
			}
			track.fadeElapsed += Time.deltaTime;
			float progress = track.fadeTime > 0f ? Mathf.Min(1f, track.fadeElapsed / track.fadeTime) : 1f;
			track.volume = track.fadeFrom + (track.fadeTo - track.fadeFrom) * progress;
			if (progress >= 1f)
			{
				track.fadeElapsed = -1f;
				if (track.destroyAfterFade)
				{
					tracks.Remove(track);
				}
				else if (track.volume <= 0f && !track.loop)
				{
					track.playing = false;
				}
			}
		}
	}

	private void After(float _delay, Action _action)
	{
		if (_delay <= 0f)
		{
			_action();
			return;
		}
		DelayedAction delayed = new DelayedAction();
		delayed.time = Time.time + _delay;
		delayed.action = _action;
		delayedActions.Add(delayed);
	}

	private MusicTrack TrackAt(int _index)
	{
		List<MusicTrack> current = Tracks;
		if (_index < 0 || _index >= current.Count)
		{
			Debug.LogWarning("MusicManager: no track " + _index);
			return null;
		}
		return current[_index];
	}

	private static void Fade(MusicTrack _track, float _to, float _seconds)
	{
		_track.fadeFrom = _track.volume;
		_track.fadeTo = _to;
		_track.fadeTime = _seconds;
		_track.fadeElapsed = 0f;
	}

	/// <summary>
	/// Fades every current track out over the given seconds, then drops it.
	/// </summary>
	public void DestroyTracks(float _fadeSeconds)
	{
		tracksAtEnd = null;
		foreach (MusicTrack track in Tracks)
		{
			track.destroyAfterFade = true;
			Fade(track, 0f, _fadeSeconds);
		}
	}

	/// <summary>
	/// Adds the tracks, stopped and silent, after those already loaded.
	/// </summary>
	public void LoadTracks(List<string> _trackNames)
	{
		foreach (string trackName in _trackNames)
		{
			MusicTrack track = new MusicTrack();
			track.name = trackName;
			tracks.Add(track);
		}
	}

	public void StartTracks(float _startVolume, float _startDelay)
	{
		After(_startDelay, () =>
		{
			foreach (MusicTrack track in Tracks)
			{
				if (!track.playing)
				{
					track.playing = true;
					track.volume = _startVolume;
				}
			}
		});
	}

	public void SlideVolume(int _trackIndex, float _volume, float _seconds, float _actionDelay)
	{
		After(_actionDelay, () =>
		{
			MusicTrack track = TrackAt(_trackIndex);
			if (track != null)
			{
				Fade(track, _volume, _seconds);
			}
		});
	}

	public void SetVolume(int _trackIndex, float _volume)
	{
		MusicTrack track = TrackAt(_trackIndex);
		if (track != null)
		{
			track.fadeElapsed = -1f;
			track.volume = _volume;
		}
	}

	/// <summary>
	/// Plays one loaded track a single time from the given volume. Its fade-out needs the track's
	/// length, which is unknown here.
	/// </summary>
	public void PlayTrackOnce(int _trackIndex, float _startVolume, float _fadeout)
	{
		MusicTrack track = TrackAt(_trackIndex);
		if (track != null)
		{
			track.loop = false;
			track.playing = true;
			track.volume = _startVolume;
		}
	}

	/// <summary>
	/// When the current tracks end, these replace them at the given volume.
	/// </summary>
	public void SwitchTracksAtEnd(List<string> _nextTracks, float _startVolume)
	{
		tracksAtEnd = _nextTracks;
		tracksAtEndVolume = _startVolume;
	}

	public bool IsPlaying
	{
		get { return Tracks.Exists(t => t.playing); }
	}
}
