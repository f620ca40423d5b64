/// <summary>
/// Not stored for replay; shows the info panel for a boon offered at an altar.
/// </summary>
public class UIShowBoonInfoPanel : GameEvent
{
	public BoonInfo boon;
	public AltarInteraction altar;

	public UIShowBoonInfoPanel(BoonInfo _boon, AltarInteraction _altar)
	{
		storeEvent = false;
		boon = _boon;
		altar = _altar;
	}
}
