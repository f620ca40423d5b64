/// <summary>
/// Codex tabs. The number is the prefix of every codex key ("0|codexContentsPage",
/// "10|CodexCredits_..."), so the values must not change.
/// </summary>
public enum CodexCategoryEnum
{
	contents = 0,
	glyphs = 1,
	items = 2,
	bosses = 3,
	classes = 4,
	races = 5,
	effects_player = 6,
	effects_enemy = 7,
	lore = 8,
	gods = 9,
	credits = 10
}
