using System.Collections.Generic;

/// <summary>
/// Passes the Music events, in queue order, to the MusicManager.
/// </summary>
public class MusicHandler : GameEventHandler
{
	public MusicHandler() : base(1)
	{
		typeList.Add(typeof(MusicDestroyTracksEvent));
		typeList.Add(typeof(MusicDynamicallyLoadTracksEvent));
		typeList.Add(typeof(MusicIntroLoopThemeEvent));
		typeList.Add(typeof(MusicKingdomCheckEvent));
		typeList.Add(typeof(MusicLoadTracksEvent));
		typeList.Add(typeof(MusicPlayTrackOnceEvent));
		typeList.Add(typeof(MusicReturnToProfilesEvent));
		typeList.Add(typeof(MusicSetGlobalVolumeEvent));
		typeList.Add(typeof(MusicSetVolumeEvent));
		typeList.Add(typeof(MusicSlideVolumeEvent));
		typeList.Add(typeof(MusicStartTracksEvent));
		typeList.Add(typeof(MusicSwitchTracksAtEndEvent));
	}

	private MusicManager Manager
	{
		get { return MusicManager.GetMusicManager(); }
	}

	public virtual void ProcessGameEvent(MusicDestroyTracksEvent _event)
	{
		Manager.DestroyTracks(_event.fadeSeconds);
	}

	public virtual void ProcessGameEvent(MusicLoadTracksEvent _event)
	{
		Manager.LoadTracks(_event.trackList);
	}

	/// <summary>
	/// Extra layers join the tracks already playing, silent until a volume event raises them.
	/// </summary>
	public virtual void ProcessGameEvent(MusicDynamicallyLoadTracksEvent _event)
	{
		Manager.LoadTracks(_event.trackList);
		Manager.StartTracks(0f, 0f);
	}

	public virtual void ProcessGameEvent(MusicStartTracksEvent _event)
	{
		Manager.StartTracks(_event.startVolume, _event.startDelay);
	}

	public virtual void ProcessGameEvent(MusicSlideVolumeEvent _event)
	{
		Manager.SlideVolume(_event.trackIndex, _event.volume, _event.seconds, _event.actionDelay);
	}

	public virtual void ProcessGameEvent(MusicSetVolumeEvent _event)
	{
		Manager.SetVolume(_event.trackIndex, _event.volume);
	}

	public virtual void ProcessGameEvent(MusicSetGlobalVolumeEvent _event)
	{
		Manager.Volume = _event.volume;
	}

	public virtual void ProcessGameEvent(MusicPlayTrackOnceEvent _event)
	{
		Manager.PlayTrackOnce(_event.index, _event.startVolume, _event.fadeout);
	}

	public virtual void ProcessGameEvent(MusicSwitchTracksAtEndEvent _event)
	{
		Manager.SwitchTracksAtEnd(_event.nextTrackList, _event.startVolume);
	}

	/// <summary>
	/// Crossfades from the current music into the intro, which hands over to the loop when it ends.
	/// </summary>
	public virtual void ProcessGameEvent(MusicIntroLoopThemeEvent _event)
	{
		Manager.DestroyTracks(_event.crossFadeTime);
		Manager.LoadTracks(_event.introTrack);
		Manager.StartTracks(0f, 0f);
		Manager.SlideVolume(0, _event.destVolume, _event.crossFadeTime, 0f);
		Manager.SwitchTracksAtEnd(_event.loopTrack, _event.destVolume);
	}

	/// <summary>
	/// Back in the kingdom with no music playing, the main theme starts again.
	/// </summary>
	public virtual void ProcessGameEvent(MusicKingdomCheckEvent _event)
	{
		if (!Manager.IsPlaying)
		{
			EventManager.AddEvent(new MusicIntroLoopThemeEvent("MainThemeIntro", "MainThemeLoop", 2f));
		}
	}

	/// <summary>
	/// Leaving for the profile screen fades the current music out.
	/// </summary>
	public virtual void ProcessGameEvent(MusicReturnToProfilesEvent _event)
	{
		Manager.DestroyTracks(2f);
	}
}
