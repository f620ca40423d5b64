using System;

/// <summary>
/// Holds a Type by its name so it can be written to a save and read back. An empty wrapper holds
/// no type (Type is null).
/// </summary>
public class TypeWrapper
{
	private string typeName;

	public TypeWrapper()
	{
		typeName = string.Empty;
	}

	public TypeWrapper(Type _type)
	{
		typeName = _type == null ? string.Empty : _type.FullName;
	}

	public TypeWrapper(string _typeName)
	{
		typeName = _typeName == null ? string.Empty : _typeName.Trim();
	}

	/// <summary>
	/// The name as saved; serialisers read and write this.
	/// </summary>
	public string TypeName
	{
		get { return typeName; }
		set { typeName = value == null ? string.Empty : value; }
	}

	/// <summary>
	/// Null when empty or when no class of that name exists.
	/// </summary>
	public Type Type
	{
		get
		{
			if (string.IsNullOrEmpty(typeName))
			{
				return null;
			}
			return Type.GetType(typeName);
		}
	}

	public override string ToString()
	{
		return typeName;
	}
}
