using Common;

/// <summary>
/// Turns the glow of the selected enemy panel's buttons on or off; without an index (-1) it
/// applies to every button.
/// </summary>
public class EnemySelectedPanelButtonGlowEvent : GameEvent
{
	public bool glow;
	public int buttonIndex;

	public EnemySelectedPanelButtonGlowEvent(bool _glow)
	{
		glow = _glow;
		buttonIndex = -1;
		storeEvent = false;
	}

	public EnemySelectedPanelButtonGlowEvent(bool _glow, int _buttonIndex)
	{
		glow = _glow;
		buttonIndex = _buttonIndex;
		storeEvent = false;
	}
}
