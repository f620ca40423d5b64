/// <summary>
/// Outcome of a Game Center request.
/// </summary>
public class ISN_Result
{
	private bool succeeded;

	public ISN_Result(bool _succeeded)
	{
		succeeded = _succeeded;
	}

	public bool IsSucceeded
	{
		get { return succeeded; }
	}
}
