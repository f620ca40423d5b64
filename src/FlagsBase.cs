using System.Collections.Generic;

/// <summary>
/// A set of numbered on/off flags (the layer flags of the kingdom's layer files).
/// </summary>
public class FlagsBase
{
	protected HashSet<int> flags;

	public FlagsBase()
	{
		flags = new HashSet<int>();
	}

	public void SetFlag(int _flag, bool _on)
	{
		if (_on)
			flags.Add(_flag);
		else
			flags.Remove(_flag);
	}

	/// <summary>
	/// True when every flag of _other is set here (always true for an empty _other).
	/// </summary>
	public bool ContainsAll(FlagsBase _other)
	{
		return flags.IsSupersetOf(_other.flags);
	}

	public bool ContainsAny(FlagsBase _other)
	{
		return flags.Overlaps(_other.flags);
	}

	public void ClearFlags()
	{
		flags.Clear();
	}

	public void CombineFlagsOr(FlagsBase _other)
	{
		flags.UnionWith(_other.flags);
	}

	public void RemoveFlags(FlagsBase _other)
	{
		flags.ExceptWith(_other.flags);
	}
}
