/// <summary>
/// Modes of the splash screen set by UISetSplashModeEvent. Nothing in the game names one yet.
/// </summary>
public enum splashScreenMode
{
}
