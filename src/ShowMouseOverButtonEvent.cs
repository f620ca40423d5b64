/// <summary>
/// Not stored for replay; shows the mouse-over text of the button.
/// </summary>
public class ShowMouseOverButtonEvent : GameEvent
{
	public string text;
	public ButtonBase button;

	public ShowMouseOverButtonEvent(string _text, ButtonBase _button)
	{
		text = _text;
		button = _button;
		storeEvent = false;
	}
}
