/// <summary>
/// Google Play connection state; only the Android build ever connects.
/// </summary>
public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}
