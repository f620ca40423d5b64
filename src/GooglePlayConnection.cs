/// <summary>
/// The Google Play sign-in state. Only an Android build connects, so it stays disconnected here.
/// </summary>
public static class GooglePlayConnection
{
	private static GPConnectionState connectionState = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState state
	{
		get { return connectionState; }
	}
}
