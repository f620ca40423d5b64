using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

/// <summary>
/// Makes an instance of a type known only at run time, with the constructor that fits the
/// arguments given.
/// </summary>
public static class InstanceBuilder
{
	public static object Build(Type _type, params object[] _args)
	{
		try
		{
			return Activator.CreateInstance(_type, _args);
		}
		catch (TargetInvocationException e)
		{
			// the constructor's own exception, not the reflection wrapper
			ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
			throw;
		}
	}
}
