using UnityEngine;

/// <summary>
/// Handles quitting the game and opening URLs.
/// </summary>
public class CrashHandler : GameEventHandler
{
	#region ctor

	/// <summary>
	/// Instantiates a new crash handler and adds the relevant event lists
	/// </summary>
	public CrashHandler() : base(30)
	{
		// for quiting the game
		typeList.Add(typeof(QuitGameEvent));

		// for opening a url
		typeList.Add(typeof(OpenURLEvent));
	}

	#endregion //ctor
	
	#region methods

	#region events

	/// <summary>
	/// Quits the game when a QuitGameEvent  is received
	/// </summary>
	/// <param name="_event">
	/// The QuitGameEvent.
	/// </param>
	public virtual void ProcessGameEvent(QuitGameEvent _event)
	{
		// Application.Quit has no effect inside the Unity editor.
		Application.Quit();
	}

	/// <summary>
	/// Opens a URL whenever one is recieved
	/// </summary>
	/// <param name="_event">
	/// The OpenURLEvent.
	/// </param>
	public virtual void ProcessGameEvent(OpenURLEvent _event)
	{
		// The URL from the event is passed straight to the system's default handler, unchecked.
		Application.OpenURL(_event.url);
	}
	#endregion //events

	#endregion //methods
}
