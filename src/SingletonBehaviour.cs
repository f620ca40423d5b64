using UnityEngine;

/// <summary>
/// A behaviour of which one instance serves the scene; the first to wake is the instance. When
/// the scene has none, one is made on first use.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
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

	protected virtual void Awake()
	{
		if (singleton == null)
		{
			singleton = (T)this;
		}
	}
}
