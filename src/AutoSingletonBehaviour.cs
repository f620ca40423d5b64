using UnityEngine;

/// <summary>
/// A behaviour with one instance that makes itself on first use, on a new object named after
/// its class. A second copy destroys itself on waking.
/// </summary>
public abstract class AutoSingletonBehaviour<T> : MonoBehaviour where T : AutoSingletonBehaviour<T>
{
	private static T singleton;

	public static T instance
	{
		get
		{
			if (singleton == null)
			{
				GameObject singletonGO = new GameObject(typeof(T).Name);
				singletonGO.AddComponent(typeof(T));
			}
			return singleton;
		}
	}

	public virtual void Awake()
	{
		if (singleton == null)
		{
			singleton = (T)this;
		}
		else if (singleton != this)
		{
			Destroy(gameObject);
		}
	}
}
