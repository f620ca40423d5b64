using System;

/// <summary>
/// The kingdom's tutorial panel (the list of tutorial dungeons to play).
/// </summary>
public static class TutorialPanel {
	public static void CreateNew(bool _fromMenu) {
		throw new NotImplementedException("J15");
	}
}
