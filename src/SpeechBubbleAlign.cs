/// <summary>
/// none centres the bubble above its point; up starts rightwards from it.
/// </summary>
public enum SpeechBubbleAlign {
	none,
	up
}
