using System;
using System.Reflection;

/// <summary>
/// Turns the Audio events into sounds on the scene's SoundManager. The sound is named by the
/// event: AudioClickEvent plays "Click". An event's delay and volume fields apply when it has them.
/// </summary>
public class SoundHandler : GameEventHandler
{
	public SoundHandler() : base(1)
	{
		typeList.Add(typeof(EffectsVolumeSetEvent));
		foreach (Type type in typeof(SoundHandler).Assembly.GetTypes())
		{
			if (type.Name.StartsWith("Audio") && type.IsSubclassOf(typeof(GameEvent)))
			{
				typeList.Add(type);
			}
		}
	}

	public virtual void ProcessGameEvent(EffectsVolumeSetEvent _event)
	{
		InfoCarrier.GetInfoCarrier().EffectsVolumeMaster = _event.volume;
		SoundManager manager = SoundManager.GetSoundManager();
		if (manager != null)
		{
			manager.EffectsVolume = _event.volume;
			if (_event.playConfirmation)
			{
				manager.PlaySound("Click", 0f, 1f);
			}
		}
	}

	/// <summary>
	/// Every Audio event.
	/// </summary>
	public override void ProcessGameEvent(GameEvent _event)
	{
		SoundManager manager = SoundManager.GetSoundManager();
		if (manager == null)
		{
			return;
		}
		string sound = _event.GetType().Name.Substring("Audio".Length);
		if (sound.EndsWith("Event"))
		{
			sound = sound.Substring(0, sound.Length - "Event".Length);
		}
		manager.PlaySound(sound, FloatField(_event, "delay", 0f), FloatField(_event, "volume", 1f));
	}

	private static float FloatField(GameEvent _event, string _name, float _default)
	{
		FieldInfo field = _event.GetType().GetField(_name);
		if (field == null || field.FieldType != typeof(float))
		{
			return _default;
		}
		return (float)field.GetValue(_event);
	}
}
