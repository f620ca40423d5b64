using Common;
using UnityEngine;

/// <summary>
/// Shares the score on a platform.
/// </summary>
public class ShareScoreEvent : GameEvent
{
	public SharePlatform platform;
	public string message;
	public Texture2D image;

	public ShareScoreEvent(SharePlatform _platform, string _message, Texture2D _image)
	{
		platform = _platform;
		message = _message;
		image = _image;
		storeEvent = false;
	}
}
