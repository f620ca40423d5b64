/// <summary>
/// Sheets named in code; each value is the sheet's sprite number (a multiple of 1024).
/// </summary>
public enum SpriteSheets {
	PaperButtonSheet = 0x14000,
	PaperButtonSmallSheet = 0x14400,
	LeaderboardSideButtons = 0x14800
}
