/// <summary>
/// An advisor task: a small goal for the runs, shown as a line of text.
/// </summary>
public abstract class TaskBase
{
	protected int progress;

	/// <summary>
	/// The task as the advisor words it; with _withProgress the count so far is added.
	/// </summary>
	public abstract string GetTaskString(bool _withProgress);
}
