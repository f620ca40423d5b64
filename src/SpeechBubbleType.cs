/// <summary>
/// Chooses paper: speech variation 0, game_event 1, none 2.
/// </summary>
public enum SpeechBubbleType {
	none,
	speech,
	game_event
}
