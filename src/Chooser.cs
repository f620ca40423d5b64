using System.Collections.Generic;

/// <summary>
/// Picks one of a set of options, drawn from the given random stream. With replacement every
/// option stays available; without it each option is handed out once, until none are left.
/// </summary>
public class Chooser
{
	private List<object> options;
	private bool replace;
	private RandomType randomType;

	public Chooser(object[] _options, bool _replace, RandomType _randomType)
	{
		options = new List<object>(_options);
		replace = _replace;
		randomType = _randomType;
	}

	/// <summary>
	/// Null once every option has been taken.
	/// </summary>
	public object Choose()
	{
		if (options.Count == 0)
		{
			return null;
		}
		int index = Recipe.Range(0, options.Count, randomType);
		object choice = options[index];
		if (!replace)
		{
			options.RemoveAt(index);
		}
		return choice;
	}
}
