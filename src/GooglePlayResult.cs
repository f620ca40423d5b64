/// <summary>
/// Outcome of a Google Play request.
/// </summary>
public class GooglePlayResult
{
	private bool success;

	public GooglePlayResult(bool _success)
	{
		success = _success;
	}

	public bool isSuccess
	{
		get { return success; }
	}
}
