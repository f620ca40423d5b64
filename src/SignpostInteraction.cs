/// <summary>
/// A signpost with a message; its speech bubble pops up by itself only on the first visit.
/// </summary>
public class SignpostInteraction : PickupBase
{
	public string message;
	public bool firstTime;

	public SignpostInteraction(string _message, int _spriteNumber)
		: base(typeof(UIAddSignpostPanel), _spriteNumber)
	{
		message = _message;
		firstTime = true;
	}

	public override InfoPanelBase CreateInfoPanel()
	{
		return SignpostPanel.CreateNew(this);
	}
}
