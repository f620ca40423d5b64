/// <summary>
/// A run's difficulty; Normal unless the run was played on Vicious.
/// </summary>
public enum Difficulty
{
	Normal,
	Vicious
}
