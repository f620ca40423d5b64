/// <summary>
/// What an entry of the score screen's animated lists shows.
/// </summary>
public enum AnimatedListAnimTypeEnum
{
	enemy,
	item,
	god,
	level,
	gold
}
