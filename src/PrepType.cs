/// <summary>
/// What a prep overlay button picks: a race, a class or a preparation slot.
/// </summary>
public enum PrepType
{
	Race,
	Class,
	Prep
}
