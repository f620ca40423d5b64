/// <summary>
/// Runs coroutines for code that is not a behaviour (event handlers). It lives across scene
/// loads so a request started before a load still finishes.
/// </summary>
public class CoroutineUtils : AutoSingletonBehaviour<CoroutineUtils>
{
	public override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}
}
