/// <summary>
/// Kept by the InterfaceManager for touch swipes; the desktop build has no touch input to read.
/// </summary>
public class SwipeDetector
{
}
